using UnityEngine;

/// <summary>
/// The player's hurt feedback: a blood overlay flashes over the screen and fades out, and the device
/// vibrates when the vibrate setting is on.
/// </summary>
public class SelfDamage : MonoBehaviour {
	public Texture2D damageTexture;
	public float fadeTime = 0.5f;
	private float alpha = 0;

	public void Damage(){
		alpha = 1;
		if(PlayerPrefs.GetInt(Const.vibrateKey) != 0)
			Handheld.Vibrate();
	}

	void OnGUI(){
		if(alpha > 0 && damageTexture){
			GUI.color = new Color(1,1,1,alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), damageTexture);
			alpha -= Time.deltaTime / fadeTime;
		}
	}
}
