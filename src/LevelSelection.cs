/*
 * A level picker that pages through the Levels sprites with forward and back buttons. It keeps the
 * shown level in StaticVariables.levelId for the gameplay scene to read. Update compares that id
 * with the stored unlocked level to choose between the lock and select buttons, and hides
 * whichever paging button would step out of range.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

		public Sprite[] Levels;
		public Image sp ;
		public GameObject loadingIMg;
		public GameObject farBtn,BackBtn,LockBtn,SelectBtn;
		public Text LevelNo;
		int levelDisplay;
		/// <summary>
		/// Starts on the highest unlocked level; a stored value past Levels.Length (all ten won)
		/// starts on the last level, and 0 skips the sprite so Levels is not indexed at minus one.
		/// </summary>
		void Start()
		{
				StaticVariables.reset();
				levelDisplay = PlayerPrefs.GetInt (StaticVariables.LevelsPrefs);
				if (levelDisplay > Levels.Length)
						levelDisplay = Levels.Length;
				StaticVariables.levelId = levelDisplay;
				if (levelDisplay > 0) {
						sp.GetComponent<Image> ().overrideSprite = Levels [levelDisplay - 1];
						LevelNo.text = "Level  " + StaticVariables.levelId.ToString ();
				}
				loadingIMg.SetActive (false);
		}
		IEnumerator Loading()
		{
				yield  return new  WaitForSeconds(1f);
				Application.LoadLevel ("GamePlaygunshipbattletrain");
		}
		/// <summary>
		/// Loads the gameplay scene straight away, with the loading image replacing the preview
		/// sprite.
		/// </summary>
		public void GamePlay ()
		{
				sp.gameObject.SetActive (false);
				loadingIMg.SetActive (true);
				Application.LoadLevel ("GamePlaygunshipbattletrain");	
		}
		public void BackSlect ()
		{
				loadingIMg.SetActive (true);
				Application.LoadLevel ("MainMenu");
		}
		public void BackwardPressed()
		{
				StaticVariables.levelId--;
				LevelNo.text = "Level  " + StaticVariables.levelId.ToString ();
				// Sprites are stored by level starting from 1, so level 3 shows Levels[2].
				sp.GetComponent<Image> ().overrideSprite = Levels [StaticVariables.levelId-1];
		}
		public void FarwardPressed()
		{
		print("come");
				StaticVariables.levelId++;
				LevelNo.text = "Level  " + StaticVariables.levelId.ToString ();
				sp.GetComponent<Image> ().overrideSprite = Levels [StaticVariables.levelId-1];
		}
		void  Update()
		{
				
				// Levels above the stored unlocked level show LockBtn: with 4 stored, level 5 is
				// locked and level 4 is selectable.
				if (StaticVariables.levelId <= PlayerPrefs.GetInt (StaticVariables.LevelsPrefs)) {
						LockBtn.SetActive (false);
						SelectBtn.SetActive (true);
				} else {
						LockBtn.SetActive (true);
						SelectBtn.SetActive (false);
				}
				
				if (StaticVariables.levelId == 1) {
						BackBtn.SetActive (false);
						farBtn.SetActive (true);
				}
				// On the last level only farBtn is changed, so BackBtn keeps the visibility it had
				// while paging up to it.
				if (StaticVariables.levelId == Levels.Length) {
						farBtn.SetActive (false);
				}
				if (StaticVariables.levelId > 1 && StaticVariables.levelId<Levels.Length) {
						BackBtn.SetActive (true);
						farBtn.SetActive (true);
				}
		}
}
