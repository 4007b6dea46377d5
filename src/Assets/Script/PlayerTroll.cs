/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class PlayerTroll : MonoBehaviour
{
    private void Start()
    {
        
    }
    private void Update()
    {
       
    }
}
