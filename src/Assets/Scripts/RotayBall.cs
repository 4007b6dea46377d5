using UnityEngine;

/// <summary>
/// Bóng của troll level 5: người bị bóng lăn tới đá bóng lại; isKickBallDie: người đá vẫn chết
/// </summary>
public class RotayBall : MonoBehaviour
{
    public bool isKickBall;
    public bool isKickBallDie;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Playerlv3 player = collision.gameObject.GetComponent<Playerlv3>();
        if (player == null || player.isMainPlayer || !(isKickBall || isKickBallDie))
            return;
        player.OnKick(gameObject);
        GetComponent<Rigidbody2D>().velocity = -GetComponent<Rigidbody2D>().velocity;
        if (isKickBallDie)
        {
            player.Ondie();
        }
        isKickBall = false;
        isKickBallDie = false;
    }
}
