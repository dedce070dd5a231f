/*
 * Draws the level-select list with immediate-mode GUI, scaled from a 480 by 320 design size to the
 * screen. Progress comes from a PlayerPrefs string holding one star digit per level. A level is
 * unlocked if it is the first, has stars, or follows a level with stars. Update scrolls the list
 * by touch drag and sets isMove so that a drag does not count as a tap that opens a level.
 */
using UnityEngine;

public class CreateListView : MonoBehaviour {
	
	private Vector3 scale;
	private float originalWidth = 480;
	private float originalHeight = 320;

	Vector2 scrollPosition = Vector2.zero;
	public Texture2D bg_chuahoanthanh, bg_dahoanthanh, icon_khoa, icon_da_mokhoa, icon_star1, icon_star2;
	public GUIStyle labelStyle;
	public int num_level;

	Touch touch;
	string completeLevel;
	char[] c_complete;
	bool isMove;


	void OnGUI () {
		// Read on every GUI pass; each character is the star count for the level at that index.
		completeLevel = PlayerPrefs.GetString ("CompleteLevel", "000000000000000000000000000000000000000");
		c_complete = completeLevel.ToCharArray ();

		// Scale factors map the design layout to the screen: on a 960 by 640 screen both are 2.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 guiMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);	
		
		// The area is the full design width and two thirds of its height (about 213 units), offset
		// 20 right and 50 down.
		GUILayout.BeginArea (new Rect (20, 50, originalWidth, originalHeight * 4/6), GUI.skin.label);
				scrollPosition = GUILayout.BeginScrollView (scrollPosition, false, false);
				GUILayout.BeginVertical (GUI.skin.label);
		
		for (int i = 0; i < num_level; i++) {
						Texture2D background;
						Texture2D icon;
						int stars = (int)(char.GetNumericValue (c_complete [i]));
						int previousStars = 0;
						if (i > 0) {
								previousStars = (int)(char.GetNumericValue (c_complete [i - 1]));
						}
						// Example: with "30..." level 1 is open, level 2 is open because it
						// follows one with stars, and level 3 is locked.
						if (i == 0 || stars > 0 || previousStars > 0) {
								icon = icon_da_mokhoa;
								background = bg_dahoanthanh;
						} else {
								icon = icon_khoa;
								background = bg_chuahoanthanh;
						}
						
			
			// The button is always drawn, but a click loads only when the touch did not drag and
			// the level is unlocked. The index is stored as Level for the play scene.
			if (GUILayout.Button (background, GUI.skin.label, GUILayout.ExpandWidth (true),GUILayout.ExpandHeight(false)) && !isMove && icon != icon_khoa) {
				PlayerPrefs.SetInt("Level", i);
				Application.LoadLevel("PlayScene");
			}
						// Each row's overlay is placed at the background height plus 10 times its
						// index, lining it up with its button.
						GUILayout.BeginArea (new Rect (30, (bg_chuahoanthanh.height + 10) * i + 10, bg_chuahoanthanh.width, bg_chuahoanthanh.height), GUI.skin.label);
						GUI.Label (new Rect (60, 5, 80, 20), "Level " + (i + 1), labelStyle);
						GUI.Label (new Rect (10, 2, 28, 27), icon);
						// Filled stars for the count earned, then empty ones up to five.
						for (int j = 0; j < stars; j++) {
								GUI.Label (new Rect (150 + j * icon_star2.width, 0, 32, 32), icon_star2);
						}
						for (int k = stars; k < 5; k++) {
								GUI.Label (new Rect (150 + k * icon_star1.width, 0, 32, 32), icon_star1);
						}
						
						GUILayout.EndArea ();
				}
		
				GUILayout.EndVertical ();
				GUILayout.EndScrollView ();
		
				GUILayout.EndArea ();
		GUI.matrix = guiMatrix;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			touch = Input.touches [0];
			if (touch.phase == TouchPhase.Moved) {
				isMove = true;
				// A drag scrolls by twice the finger delta, and a new touch clears isMove.
				scrollPosition.y += touch.deltaPosition.y * 2;
			} else if (touch.phase == TouchPhase.Began) {
				isMove = false;
			}
		}
		
		
		
	}
}
