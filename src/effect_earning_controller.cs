/*
 * Pools earning-effect objects and coin text effects under one container object, reusing inactive
 * children before creating new ones. Start loads the container from a prefab when none is
 * assigned, so both get methods rely on Start having run first. Each get method scans the
 * container's children, raises count_use on a reused child and renames it, and creates new objects
 * only for the shortfall. init_or_refresh adds the controller to helper.GUI when it is missing and
 * then moves the container to the last sibling slot, which in Unity UI draws over earlier
 * siblings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class effect_earning_controller : MonoBehaviour {
    public GameObject effect_earning_container;

    public static effect_earning_controller Instance { get; private set; }

    private void Awake() {
        // Awake assigns Instance with no check, so the most recently awakened controller wins.
        Instance = this;
    }

    private void update_container_statistics() {
        // The name shows the current child count, so five children give "effect_container(5)".
        effect_earning_container.name = string.Format("effect_container({0})", effect_earning_container.transform.childCount);
    }

    // Use this for initialization
    void Start() {
        if (effect_earning_container == null) {
            effect_earning_container = resources_controller_v1.load_prefab_CLONE("effect/effect_earning_container", transform, true);
        }
    }

    // Update is called once per frame
    void Update() {

    }

    public void refresh_position() {
        if (effect_earning_container != null) {
            var tran = effect_earning_container.transform;
            // Moving the container to the parent's last index keeps it after any siblings added
            // since it was created.
            tran.SetSiblingIndex(tran.parent.childCount - 1);
        }
    }

    public List<GameObject> get_list_new_or_reuse_effect_earning(effect_earning.TYPE type, int amount, string path_prefab) {
        List<GameObject> result = new List<GameObject>();
        int count_actual_effect = 0;
        for (int i = 0; i < effect_earning_container.transform.childCount; i++) {
            var child_tran = effect_earning_container.transform.GetChild(i);
            var effect_earning_ = child_tran.GetComponent<effect_earning>();
            if (effect_earning_ != null) {
                // Only children that are inactive or disabled and of the requested type count as
                // free, because active ones are still playing.
                bool is_ok = !effect_earning_.isActiveAndEnabled && effect_earning_.type == type;
                if (is_ok) {
                    effect_earning_.count_use++;
                    effect_earning_.name = effect_earning_.ToString();
                    result.Add(effect_earning_.gameObject);
                    count_actual_effect++;
                }
                if (count_actual_effect >= amount) {
                    break;
                }
            }
        }

        bool is_need_instantiate = count_actual_effect < amount;
        if (is_need_instantiate) {
            // For example, if amount is 5 and 2 children are reused, 3 are created: one first
            // effect, then 2 copies of it.
            int amount_instatiate = amount - count_actual_effect;

            GameObject effect;
            if (result.Count > 0) {
                // A reused effect serves as the template when one exists, so the prefab is loaded
                // only when nothing matched.
                effect = Instantiate(result[0], effect_earning_container.transform);
            }
            else {
                effect = resources_controller_v1.load_prefab_CLONE(path_prefab, effect_earning_container.transform, true);
            }
            var effect_earning_new = effect.GetComponent<effect_earning>();
            effect_earning_new.type = type;
            effect_earning_new.count_use = 1;
            effect_earning_new.name = effect_earning_new.ToString();
            result.Add(effect);

            // The remaining copies are cloned from the first new effect, and only their names are
            // set here.
            for (int i = 0; i < amount_instatiate - 1; i++) {
                var other_effect = Instantiate(effect, effect_earning_container.transform);
                var effect_earning_other = other_effect.GetComponent<effect_earning>();
                effect_earning_other.name = effect_earning_other.ToString();
                result.Add(other_effect);
            }
        }
        update_container_statistics();
        return result;
    }

    /// <summary>
    /// Returns the first inactive coin text child, or else loads a new one into the container, so
    /// each call yields exactly one object.
    /// </summary>
    public GameObject get_effect_text() {
        for (int i = 0; i < effect_earning_container.transform.childCount; i++) {
            var child_tran = effect_earning_container.transform.GetChild(i);
            var effect_text_ = child_tran.GetComponent<effect_coins_text>();
            if (effect_text_ != null) {
                bool is_ok = !effect_text_.isActiveAndEnabled;
                if (is_ok) {
                    effect_text_.count_use++;
                    effect_text_.name = effect_text_.ToString();
                    return effect_text_.gameObject;
                }
            }
        }

        var effect = resources_controller_v1.load_prefab_CLONE("effect/coins/effect_coins_text", effect_earning_container.transform, true);
        var effect_coins_text_ = effect.GetComponent<effect_coins_text>();
        effect_coins_text_.count_use = 1;
        effect_coins_text_.name = effect_coins_text_.ToString();
        return effect;
    }

    // static
    public static void init_or_refresh() {
        bool is_need_add = helper.GUI.GetComponent<effect_earning_controller>() == null;
        if (is_need_add) {
            helper.GUI.AddComponent<effect_earning_controller>();
        }
        helper.GUI.GetComponent<effect_earning_controller>().refresh_position();
    }
}
