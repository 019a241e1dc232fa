/*
 * Result-screen boss: loads the bust-up for the current boss id, makes the boss sprite fully
 * transparent and activates the object.
 */
using UnityEngine;

public class ResultCharacter : MonoBehaviour
{
    [SerializeField]
    private BossBustup bossBustup;

    [SerializeField]
    private SpriteRenderer bossImage;

    public void SetInitialState()
    {
        bossBustup.SetImage(Boss.Instance.BossId);
        bossImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        gameObject.SetActive(true);
    }
}
