/*
 * Runs the main menu. On first launch it writes default settings to PlayerPrefs, then it loads the
 * saved music and effects volumes into two sliders and into MasterAudio. Escape toggles a quit
 * warning and locks the settings and instruction buttons while the warning shows. The apply
 * handlers copy slider values back to PlayerPrefs and MasterAudio, and other handlers load level
 * selection, quit or open a store page.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
public class MainMenuBttn_Click : MonoBehaviour {

	/// <summary>
	/// Used only when a volume key is missing, because the first-run block otherwise writes both
	/// keys.
	/// </summary>
	public const float DefaultVolumeLevel = 0.5f;

	private Slider Musicslider;
	private Slider SFXslider;

	public GameObject temp;
	public GameObject temp1;

	public static int TotalScore;
	public GameObject warning_panel;
	public GameObject Setting_bttn;
	public GameObject Instruction_bttn;
	#region Unity Methods
	void Start()
	{	string strIsLoginOnce  = PlayerPrefs.GetString("_isLoginOnce");
		// Any value other than True, including a missing key, counts as a first launch, so the
		// defaults below are written only once.
		if(strIsLoginOnce != "True")
		{
		PlayerPrefs.SetString("_isLoginOnce","True");
		//sound
		PlayerPrefs.SetFloat("SFXVolumeLevel",1f);
		PlayerPrefs.SetFloat("VolumeLevel",1f);
		//controller
		PlayerPrefs.SetInt("Controller",3);
		PlayerPrefs.SetString("Admob","GM");
		}
		if(strIsLoginOnce== "True")
		{
		    print(" isLoginOnce "+strIsLoginOnce);
		}

		if(temp != null)
		{
			//find the slider controller
			Musicslider = temp.GetComponent<Slider>();
			SFXslider = temp1.GetComponent<Slider>();

			//if the slider component is available
			if (Musicslider != null)
			{
				//check if we saved the volume before
				Musicslider.normalizedValue = PlayerPrefs.HasKey ("VolumeLevel") ? PlayerPrefs.GetFloat("VolumeLevel") : DefaultVolumeLevel;
				// normalizedValue maps the saved 0 to 1 value across the slider's range, so with a
				// range of 0 to 100 a saved 0.5 shows as 50.
				SFXslider.normalizedValue = PlayerPrefs.HasKey ("SFXVolumeLevel") ? PlayerPrefs.GetFloat("SFXVolumeLevel") : DefaultVolumeLevel;
			}
			else
			{
				Debug.LogError("[" + temp.name + "] - Does not contain a Slider Component!");
			}
		}
		else
		{
			Debug.LogError("Could not find an active GameObject named Volume Slider!");
		}


		// to save the sound in the beginning
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");
	}
	#endregion

	//to press cancel button in warning panel for quit
	public void warning_cancel(){
		warning_panel.SetActive(false);
		Setting_bttn.GetComponent<Button> ().interactable = true;
		Instruction_bttn.GetComponent<Button> ().interactable = true;
	}

	//to press Ok button in warning panel for quit
	public void Quit_app(){
		Application.Quit ();
	}



	void Update(){
		//to press back button in device and go back
        if(Input.GetKeyDown(KeyCode.Escape)){
				// Each Escape press flips the panel, and the two buttons are disabled exactly
				// while it shows.
				if(warning_panel.activeSelf == false)
				{
					warning_panel.SetActive(true);
					Setting_bttn.GetComponent<Button> ().interactable = false;
					Instruction_bttn.GetComponent<Button> ().interactable = false;
				}
				else
				{
					warning_panel.SetActive(false);
					Setting_bttn.GetComponent<Button> ().interactable = true;
					Instruction_bttn.GetComponent<Button> ().interactable = true;
				}
		}
	}

	public void play(){
		Application.LoadLevel("LevelSelection");
	}
	public void Moregames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	/* : : : : : ; ; ; : : : : : : : : : : : : : : : : : : : : : : : : : : :
 * For Fixing Audio Volume
 * : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : : :
 */
	//on click apply
	public void OnApply () {
		// Writing first and then reading back keeps MasterAudio equal to the saved value.
		PlayerPrefs.SetFloat("VolumeLevel",Musicslider.normalizedValue);
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");
	}
	public void OnApplySFX () {
		PlayerPrefs.SetFloat("SFXVolumeLevel",SFXslider.normalizedValue);
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");
	}
}
