/*
 * Shows the options menu when its click handler runs, and hides it in any frame where
 * closeOtherMenus is true.
 */
using UnityEngine;

public partial class Options : MonoBehaviour
{
    public bool closeOtherMenus;
    public GameObject optionsMenu;
    public void OnOptionsClick()
    {
        closeOtherMenus = true;
        closeOtherMenus = false;
        optionsMenu.SetActive(true); 
    }
	
	// Update is called once per frame
	void Update ()
	{
				if (closeOtherMenus == true) {
					optionsMenu.SetActive (false);
				}
	}
}
