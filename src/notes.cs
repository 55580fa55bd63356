using UnityEngine;



public class notes : MonoBehaviour
{
    /// <summary>
    /// Inspector-only text fields; nothing reads them in code.
    /// </summary>
    public string note, note1, note2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
