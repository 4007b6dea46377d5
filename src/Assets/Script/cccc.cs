/*
 * Empty MonoBehaviour; its start and update hooks do nothing.
 */
using UnityEngine;

public class cccc : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
