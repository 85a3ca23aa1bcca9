using UnityEngine;

/// <summary>
/// Holds no behaviour; the top bar drives the daily red point itself.
/// </summary>
public class DailyRedPointSymbol : MonoBehaviour {

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
