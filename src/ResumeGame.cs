/*
 * Hides the pause menu, clears the shared paused flag and restores normal time.
 */
using UnityEngine;

public partial class ResumeGame : MonoBehaviour
{
        public GameObject pauseMenu;
        public void OnButton()
        {
        	pauseMenu.SetActive(false);
			PlayerController.paused = false;
			Time.timeScale = 1f;
        }
}
