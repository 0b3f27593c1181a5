/*
 * Tracks how many areas are unlocked and the wave counter for each of four areas, and mirrors
 * these fields to PlayerPrefs integer keys. load_game fills the fields from storage, or writes
 * starting values when nothing is stored or force_reset is set. progress and reset_game change the
 * fields and then call save_game so storage stays in step.
 */
using UnityEngine;

public class Save_Data : MonoBehaviour {

	public int area_num;
	public int area1_wave_num;
	public int area2_wave_num;
	public int area3_wave_num;
	public int area4_wave_num;
	public int wave;
	public bool force_reset;
	public int playing_area;
	public bool to_menu;
	public int rating_enabled;
	
	/// <summary>
	/// At wave 10, areas 1 to 3 raise area_num, area 4 does not, and every area sets to_menu; any
	/// other wave advances that area's counter, so progress(2, 3) only bumps area2_wave_num.
	/// </summary>
	public void progress(int area, int wave){
		if (area==1){
			if (wave==10){
				area_num++;
				to_menu = true;
			}
			else{
				area1_wave_num++;
			}
		}
		if (area==2){
			if (wave==10){
				area_num++;
				to_menu = true;
			}
			else{
				area2_wave_num++;
			}
		}
		if (area==3){
			if (wave==10){
				area_num++;
				to_menu = true;
			}
			else{
				area3_wave_num++;
			}
		}
		if (area==4){
			if (wave==10){
				to_menu = true;
			}
			else{
				area4_wave_num++;
			}
		}
		playing_area = area;
		save_game();
	}

	/// <summary>
	/// rating_enabled is left as it is.
	/// </summary>
	public void reset_game(){
		area_num = 1;
		area1_wave_num = 1;
		area2_wave_num = 1;
		area3_wave_num = 1;
		area4_wave_num = 1;
		save_game();
	}

	public void more_game(){
		Application.OpenURL("market://search?q=pub:Sample+Game+Studio");
	}

	public void rate_game(){
		// The flag reaches PlayerPrefs only on the next save_game call.
		rating_enabled  = 1;
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.samplestudio.gunshoottraining");
	}

	public void save_game(){
		PlayerPrefs.SetInt("area",area_num);
		PlayerPrefs.SetInt("area1_w",area1_wave_num);
		PlayerPrefs.SetInt("area2_w",area2_wave_num);
		PlayerPrefs.SetInt("area3_w",area3_wave_num);
		PlayerPrefs.SetInt("area4_w",area4_wave_num);
		PlayerPrefs.SetInt("rating",rating_enabled);
	}
		
	public void load_game(){
		// GetInt returns 0 for a missing key, so a first launch takes the default branch.
		if (PlayerPrefs.GetInt("area")==0 || force_reset){
			area_num = 1;
			area1_wave_num = 1;
			area2_wave_num = 1;
			area3_wave_num = 1;
			area4_wave_num = 1;
			rating_enabled = 0;
			save_game();
		}
		else{
			area_num = PlayerPrefs.GetInt("area");
			area1_wave_num = PlayerPrefs.GetInt("area1_w");
			area2_wave_num = PlayerPrefs.GetInt("area2_w");
			area3_wave_num = PlayerPrefs.GetInt("area3_w");
			area4_wave_num = PlayerPrefs.GetInt("area4_w");
			rating_enabled = PlayerPrefs.GetInt("rating");
			
		}
	}
}
