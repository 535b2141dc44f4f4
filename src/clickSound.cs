/*
 * Exposes a tap AudioClip slot and a public clicked method with an empty body, so calling clicked
 * plays nothing.
 */
using UnityEngine;

public class clickSound : MonoBehaviour
{

    public AudioClip tap;

    void Start()
    {

    }
    void Update()
    {

    }

    public void clicked()
    {

    }


}
