using UnityEngine;

public class StarEffect : MonoBehaviour
{
    /// <summary>
    /// Three inspector lists of objects named Star3, Star4 and Star5.
    /// </summary>
    public	GameObject[] Star3;
    public	GameObject[] Star4;
    public	GameObject[] Star5;
}
