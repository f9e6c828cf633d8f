/*
 * One script serves several controls, and each control's GameObject name picks its behaviour.
 * Sound, Music and Vibrate flip a 0/1 PlayerPrefs int and show ON or OFF. Sensitivity maps its
 * slider onto a stored float. Accept and Cancel hide settingBoard and show pauseBoard. When
 * enabled, every instance copies the stored values into static backups in Const, and Cancel writes
 * those backups back, which undoes changes made since then.
 */
using UnityEngine;

public class onSettings : MonoBehaviour {
	
	public UILabel label;
	public GameObject settingBoard;
	public GameObject pauseBoard;
	
	/// <summary>
	/// This is the range of the stored sensitivity, and the slider's own 0..1 value is mapped onto
	/// it.
	/// </summary>
	private float minValue = 0.2f;
	private float maxValue = 1f;
	
	void Start () {
	
	}
	
	void Awake()
	{
		if(this.gameObject.name == "Sensitivity")
		{
			UISlider slider = this.GetComponent<UISlider>();
			// The slider is set from the saved value, mapped back from 0.2..1 to 0..1.
			float oldValue = PlayerPrefs.GetFloat(Const.sensitivityKey);
			slider.value = Mathf.InverseLerp(minValue,maxValue,oldValue);
			// Every slider change is saved at once, so Cancel depends on the backups to undo it.
			EventDelegate.Add(slider.onChange,OnValueChange);
		}
	}
	
	void OnValueChange()
	{
		if(this.gameObject.name == "Sensitivity")
		{
			UISlider slider = this.GetComponent<UISlider>();
			// For example, a slider at 0.5 gives 0.2 + 0.5 × 0.8 = 0.6.
			float value = Mathf.Lerp(minValue,maxValue,slider.value);
			PlayerPrefs.SetFloat(Const.sensitivityKey,value);
			Debug.Log("Sensitivity");
		}
	}
	
	void OnEnable()
	{
		if(this.gameObject.name == "Sound")
		{
			// A missing key reads as 0 and shows OFF, and any nonzero value shows ON.
			if(PlayerPrefs.GetInt(Const.soundKey) == 0)
			{
				label.text = "OFF";
			}
			else
			{
				label.text = "ON";
			}
		}
		
		if(this.gameObject.name == "Music")
		{
			if(PlayerPrefs.GetInt(Const.musicKey) == 0)
			{
				label.text = "OFF";
			}
			else
			{
				label.text = "ON";
			}
		}
		
		if(this.gameObject.name == "Vibrate")
		{
			if(PlayerPrefs.GetInt(Const.vibrateKey) == 0)
			{
				label.text = "OFF";
			}
			else
			{
				label.text = "ON";
			}
		}
		
		if(this.gameObject.name == "Sensitivity")
		{
			// The slider is synced again on each enable, because Cancel restores PlayerPrefs but
			// leaves the slider where it was.
			this.gameObject.GetComponent<UISlider>().value = Mathf.InverseLerp(minValue,maxValue,PlayerPrefs.GetFloat(Const.sensitivityKey));
		}

		// This runs for every instance whatever its name, and since each reads the same keys, the
		// backups come out the same whichever instance runs last.
		Const.soundBackup = PlayerPrefs.GetInt(Const.soundKey);
		Const.musicBackup = PlayerPrefs.GetInt(Const.musicKey);
		Const.vibrateBackup = PlayerPrefs.GetInt(Const.vibrateKey);
		Const.sensitivityBackup = PlayerPrefs.GetFloat(Const.sensitivityKey);
	}
	
	void OnDisable()
	{
	
	}
	
	void OnClick()
	{
		if(this.gameObject.name == "Sound")
		{
			if(PlayerPrefs.GetInt(Const.soundKey) == 0)
			{
				label.text = "ON";
				PlayerPrefs.SetInt(Const.soundKey,1);
			}
			else
			{
				label.text = "OFF";
				PlayerPrefs.SetInt(Const.soundKey,0);
			}
		}
		
		if(this.gameObject.name == "Music")
		{
			if(PlayerPrefs.GetInt(Const.musicKey) == 0)
			{
				label.text = "ON";
				PlayerPrefs.SetInt(Const.musicKey,1);
			}
			else
			{
				label.text = "OFF";
				PlayerPrefs.SetInt(Const.musicKey,0);
			}
		}
		
		if(this.gameObject.name == "Vibrate")
		{
			if(PlayerPrefs.GetInt(Const.vibrateKey) == 0)
			{
				label.text = "ON";
				PlayerPrefs.SetInt(Const.vibrateKey,1);
			}
			else
			{
				label.text = "OFF";
				PlayerPrefs.SetInt(Const.vibrateKey,0);
			}
		}
		
		if(this.gameObject.name == "Accept")
		{
			if(settingBoard)
			{
				settingBoard.SetActive(false);
			}
			if(pauseBoard)
			{
				pauseBoard.SetActive(true);
			}
		}
		if(this.gameObject.name == "Cancel")
		{
			if(settingBoard)
			{
				settingBoard.SetActive(false);
			}
			if(pauseBoard)
			{
				pauseBoard.SetActive(true);
			}
			
			PlayerPrefs.SetInt(Const.soundKey,Const.soundBackup);
			PlayerPrefs.SetInt(Const.musicKey,Const.musicBackup);
			PlayerPrefs.SetInt(Const.vibrateKey,Const.vibrateBackup);
			PlayerPrefs.SetFloat(Const.sensitivityKey,Const.sensitivityBackup);		
		}
	}
}
