/*
 * Drives the garage vehicle list. Each serialized Item ties one vehicle slot to its price label
 * and lock mask, and works out its lock state, coin price and required level from PlayerPrefs and
 * money_controller. Start calls LoadItemInfor, which stamps each slot's index and switches between
 * the locked and unlocked visuals. Static helpers reach the live component through HomeManager to
 * answer unlock questions from other screens. Every Item property keys off index_temp, so callers
 * set it before reading them.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class garage_selector_GUI : MonoBehaviour
{
    // static refs..
    public static string prefix = ItemType.Car.ToString();

    // instance propertiels..
    public static garage_selector_GUI Instance { get; private set; }

    public Item[] _item;

    /// <summary>
    /// One vehicle slot. Its derived properties read index_temp, which must already hold the slot's
    /// position in _item, or they answer for the wrong vehicle.
    /// </summary>
    [System.Serializable]
    public class Item
    {
        public Text bestScore;
        public Text mapPrice;
        public Image lockMask;

        public Image tired;

        public float price_usd; // price in usd..

        [HideInInspector]
        public int index_temp;
        
        // properties..
        [HideInInspector]
        public double price_coin
        {
            get
            {
                // Scales the dollar price by the soft-currency rate and by the gain of the level
                // this vehicle needs; for example, price_usd 2, rate 1000 and gain 1.5 give 3000
                // coins.
                double gain_percent = money_controller.list_levels_data[level_required].gain_percent;

                return price_usd * money_controller.RATE_USD_SOFT_CURRENCY * gain_percent;
            }
        }

        public int level_required
        {
            get { return get_vehicle_level_required(index_temp); }
        }

        public bool is_lock 
        {
            // A stored 0, or no key at all, means locked; any other value counts as unlocked.
            get { return PlayerPrefs.GetInt(garage_selector_GUI.prefix + index_temp.ToString(), 0) == 0;  }
        }

        public bool is_available_for_unlock
        {
            get
            {
                return is_lock && price_coin <= money_controller.balance_SOFT;
            }
        }

        public bool is_show_price
        {
            get
            {
                int has_lower_level = 1;
                 // Shows the coin price when the vehicle needs at most one level above the
                 // player's. At level 3, a vehicle needing level 4 shows its price, while one
                 // needing level 6 shows "LEVEL 6".
                 return level_required <= (money_controller.level_CURRENT.level + has_lower_level);
            }
        }
    }

    private void Awake()
    {
        
        Instance = this;
    }

    void Start()
    {
        LoadItemInfor();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadItemInfor()
    {
        float total_price = 0;
      
        for (int i = 0; i < _item.Length; i++)
        {
            // Stamped here so that the Item properties read below refer to this slot.
            _item[i].index_temp = i;

            int n = PlayerPrefs.GetInt(prefix + i.ToString());

            if(n == 0) // lock
            {
                _item[i].lockMask.gameObject.SetActive(true);
                _item[i].mapPrice.gameObject.SetActive(true);

                if(_item[i].is_show_price)
                    _item[i].mapPrice.text = helper.format_short_money(_item[i].price_coin);
                else
                    _item[i].mapPrice.text = "LEVEL " + _item[i].level_required;
            

                // The coin icon appears beside a price, and the level icon beside a level
                // requirement.
                GameObject objUnitImage = helper.get_child(_item[i].lockMask.transform.GetChild(0).gameObject, "unit_img");
                GameObject objLevelImage = helper.get_child(_item[i].lockMask.transform.GetChild(0).gameObject, "level_img");

                objUnitImage.SetActive(_item[i].is_show_price);
                objLevelImage.SetActive(! _item[i].is_show_price);
            } else // unlocked
            {
                _item[i].lockMask.gameObject.SetActive(false);
                _item[i].mapPrice.gameObject.SetActive(false);
            }

            total_price += _item[i].price_usd;
            
            bool is_lock = n == 0;
            // Swaps the unlocked car object for its locked sibling under the same parent as the
            // lock mask.
            GameObject car_obj = helper.get_child(_item[i].lockMask.transform.parent.gameObject, "car");
            GameObject car_locked_obj = helper.get_child(_item[i].lockMask.transform.parent.gameObject, "car (1)");

            car_obj.SetActive(!is_lock);
            car_locked_obj.SetActive(is_lock);
        }//for

        // Sums the dollar prices of all slots, locked or not, for an editor log.
        helper.LOG_EDITOR(prefix + " COST: $" + total_price);
    }

    public static bool is_available_for_unlock_all
    {
        get
        {
            // Reads the component through HomeManager, so that panel must exist. Returns true at
            // the first slot that is both locked and affordable, and false for an empty list.
            Item[] _item = HomeManager.Instance.vehiclePanel.GetComponent<garage_selector_GUI>()._item;

            for(int i = 0; i < _item.Length; i++)
            {
                _item[i].index_temp = i;

                if(_item[i].is_available_for_unlock)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public static bool is_available_for_unlock(int index)
    {
        Item[] _item = HomeManager.Instance.vehiclePanel.GetComponent<garage_selector_GUI>()._item;

        _item[index].index_temp = index;

        return _item[index].is_available_for_unlock;        
    }

    public void destroy_badge_sign(badge_sign bs)
    {
        Destroy(bs);
    }

    // static module..
    public static int get_vehicle_level_required(int index)
    {
       // Vehicle indexes below 5 map straight to their level, and later ones skip level 5: index 4
       // needs level 4, index 5 needs level 6, index 6 needs level 7.
       int level_match = 5;

        return index < level_match ? index : index + 1;
    }
}
