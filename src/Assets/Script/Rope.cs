using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dây treo gồm các mắt xích; OnRope cắt dây để vật treo rơi xuống
/// </summary>
public class Rope : MonoBehaviour
{
    public static Rope instance;
    /// <summary>
    /// Các mắt xích, từ trên xuống
    /// </summary>
    public List<HingeJoint2D> ropeSwing = new List<HingeJoint2D>();

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Disabling the top hinge releases the whole chain below it. An empty list throws here.
    /// </summary>
    public void OnRope()
    {
        ropeSwing[0].enabled = false;
    }
}
