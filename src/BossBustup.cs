using UnityEngine;


/// <summary>
/// ボスバストゥップ
/// </summary>
public class BossBustup : MonoBehaviour
{
	/// <summary>表情画像 </summary>
	[SerializeField]
	private SpriteRenderer image;

	/// <summary>通常画像 </summary>
	private Sprite nomalImage = null;

	/// <summary>ダメージ画像 </summary>
	private Sprite damageImage = null;

	/// <summary>
	/// 画像を設定する
	/// </summary>
	/// <param name="bossId"></param>
	public void SetImage(int bossId)
	{
		// Both faces are loaded up front, so switching faces later does no loading.
		this.nomalImage = GameResourceUtil.GetBossBustup(bossId, false);
		this.damageImage = GameResourceUtil.GetBossBustup(bossId, true);
		this.image.sprite = this.nomalImage;
	}

	/// <summary>
	/// スプライトをセットする
	/// </summary>
	/// <param name="path"></param>
	public void SetImage(string path)
	{
		// Only the shown sprite changes; the stored faces stay, so SetNomalFace brings back the
		// boss image.
		this.image.sprite = Resources.Load<Sprite>(path);
	}

	/// <summary>
	/// 通常表情にする
	/// </summary>
	public void SetNomalFace()
	{
		// Both faces are null until SetImage(int) has run.
		this.image.sprite = this.nomalImage;
	}

	/// <summary>
	/// ダメージ表情にする
	/// </summary>
	public void SetDamageFace()
	{
		this.image.sprite = this.damageImage;
	}
}
