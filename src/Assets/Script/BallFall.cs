/*
 * Empty MonoBehaviour whose start and update hooks do nothing.
 */
using UnityEngine;

public class BallFall : MonoBehaviour
{
     
    void Start()
    {
        
    }

     
    void Update()
    {
        
    }
}
