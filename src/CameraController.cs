/*
 * Spawns zombies on random paths, raises their health with the level and runs rounds until the
 * level ends. A win records the heart count in PlayerPrefs and shows the victory screen, while
 * losing all hearts loads the end scene. The static num_heart is read by BGVictory.finish. Escape
 * toggles the pause menu and its time scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraController : MonoBehaviour {
	public PathDefinition[] paths;
	public GameObject[] zombies;

	public List<GameObject> listZombieLives;
	public BGVictory bGVictory;
	public GameObject bgMenu;
	/// <summary>
	/// The field is static, so it keeps its value across scene loads, and Start resets it to 5.
	/// </summary>
	public static int num_heart = 5;
	private int round;
	private int level;
	
	private int count;
	
	/// <summary>
	/// The first queued spawn waits 1 second, and each later one waits 2 seconds.
	/// </summary>
	private float timeLeft = 1.0f;

	// Use this for initialization
	void Start () {
		num_heart = 5;
		listZombieLives = new List<GameObject>();
		level = PlayerPrefs.GetInt("Level");
		round = 1;
		chon_cay.duoc_chon = null;
		chon_cay.tong_tien = 250;
		createZombie (0);
	}
	
	// Update is called once per frame
	void Update () {
		//quay lại màn hình trước
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.loadedLevel == 0){
				Application.Quit();
			}else if(bgMenu != null){
				if(bgMenu.activeSelf){
					bgMenu.SetActive(false);
					Time.timeScale = 1;
				} else {
					bgMenu.SetActive(true);
					Time.timeScale = 0;
				}
			}else{
				AutoFade.LoadLevel("SelectLevelScene", .1f, .5f, Color.black);
			}
		}
		//tạo zombie mới
		if(count > 0){

			timeLeft -= Time.deltaTime;

			if( timeLeft < 0 ) 
			{
				int type = Random.Range(0,5);
				createZombie(type);
				count --;
				timeLeft = 2f;
			}
		}
	}

	//hàm tạo zombie
	public void createZombie(int type){
		// Random.Range with ints excludes the maximum, so the pick is 0 to 4. paths and zombies
		// therefore need at least five entries.
		int number = Random.Range(0,5);
		PathDefinition path = paths[number];
		GameObject zom = (GameObject) Instantiate(zombies[type], path.Points[0].position, Quaternion.identity) ;
		Zombie zombie_script = (Zombie) zom.GetComponent(typeof(Zombie));
		// Each level adds 2 health, so level 3 adds 6.
		zombie_script.health += level*2;
		FollowPath path_script = (FollowPath) zom.GetComponent(typeof(FollowPath));
		path_script.Path = path;
		path_script.Start();
		listZombieLives.Add(zom);
	}
	//chuyển đến lượt tiếp theo
	public void nextRound(){
		// A round ends only when its queued spawns have all come, however early the live list empties.
		if (count > 0) {
			return;
		}
		round ++;
		// Round 2 spawns two zombies at once. Rounds 3 to 6 queue 3 to 6 timed spawns through
		// count, and reaching round 7 finishes the level.
		if (round == 2) {
			createZombie (0);
			createZombie (1);
		} 
		else if (round > 2) 
		{
			if (round < 7)
			{
				count = round;
			}
			else
			{
				string complete_level = PlayerPrefs.GetString("CompleteLevel", "000000000000000000000000000000000000000");
				char[] cc = complete_level.ToCharArray();
				// Stores the first digit of the heart count at index level, for example '5' for
				// five hearts. level must be below the string's length.
				cc[level] = num_heart.ToString()[0];
				complete_level = new string(cc);
				PlayerPrefs.SetString("CompleteLevel", complete_level);
				
				level ++;
				PlayerPrefs.SetInt("MaxLevel", level);
				PlayerPrefs.SetInt("Level", level);
				MyAdvertisement.ShowFullNormal ();
				bGVictory.finish();
				// The game stays paused until a button such as btn_tieptuc or btn_ketthuc sets the
				// time scale back to 1.
				Time.timeScale = 0;
			}
		}
	}

	//loại bỏ 1 trái tim
	public void subHeart(){
		num_heart --;
		// An object named "num_heart" with a NumText component must exist in the scene.
		GameObject obj = GameObject.Find ("num_heart");
		NumText textscript = (NumText) obj.GetComponent(typeof(NumText));
		textscript.UpdateScore(num_heart);
		if (num_heart <= 0) {
			MyAdvertisement.ShowFullNormal ();
			AutoFade.LoadLevel("EndGame", .1f, .5f, Color.black);
		}
	}
}
