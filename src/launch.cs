using UnityEngine;

/// <summary>
/// No behaviour: both Start and Update are empty.
/// </summary>
public class launch : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
