/*
 * Fills one page of a mission-select grid with up to twelve buttons. The page's index among its
 * parent's children picks a slice of Config.AllMissions, and each mission gets a button with its
 * number, its image or a locked sprite, and up to three stars. Stars per mission come from
 * PlayerPrefs keys "mission_N", where N is one-based, and their total over all missions decides
 * which missions are unlocked. OnEnable builds the buttons when the page has no children and
 * otherwise refreshes the existing ones in place.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelPage : MonoBehaviour {
     public GameObject buttonPrefab;
     public Sprite lockedImage;


    // Use this for initialization
     void Start () {
         CreatePage();
     }
 	
 	private void CreatePage()
 	{
        // Children are gathered into a list first and destroyed afterwards, so the transform is
        // not changed while it is being enumerated.
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in transform)
        {                
            children.Add(child.gameObject);
        }
        children.ForEach(child => Destroy(child));
         
         // Scans the parent for this page's sibling index; the third page gives pos 2, so it
         // covers zero-based missions 24 to 35.
         int pos = -1;
         for (int i = 0; i < this.transform.parent.childCount; i++)
         {
             if(this.transform.parent.GetChild(i) == this.transform)
                 pos = i;
         }
         //pos is the page number


         ManageMission manageMission = GameObject.FindObjectOfType<ManageMission>();
         
         // Total stars earned over every mission; a mission counts as unlocked once this total
         // reaches its starsToUnlock.
         int missionStars=0;
         for (int i=0;i<Config.AllMissions.Count;i++) {
             missionStars+=PlayerPrefs.GetInt("mission_"+(i+1), 0);
         }

         // The loop starts at pos*12 and the inner test keeps only twelve, so a short final page
         // gets fewer buttons: with 30 missions the third page shows six.
         for (int i=pos*12;i<Config.AllMissions.Count;i++) {
                 if (i-(pos*12)<12) {
                     GameObject btn = Instantiate(buttonPrefab) as GameObject;
                     // The object name is the zero-based index, while the label shows the
                     // one-based mission number.
                     btn.name = i.ToString();
                     btn.transform.SetParent(this.transform);
                     // SetParent keeps the world transform by default, so local position and scale
                     // are reset afterwards.
                     btn.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
                     btn.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
                     btn.transform.Find("missionNumber").GetComponent<Text>().text = (1+i).ToString();
					if(missionStars>=Config.AllMissions[i].starsToUnlock)
                     	btn.transform.Find("missionImage").GetComponent<Image>().sprite = Config.AllMissions[i].missionImage;
                  	else
                  		btn.transform.Find("missionImage").GetComponent<Image>().sprite = lockedImage;
                    int stars = PlayerPrefs.GetInt("mission_"+(i+1), 0);
					Debug.Log(i+"["+Utils.MissionGetPosFromId(i)+"] STARS: "+stars);
                    // Stars are only switched off here, so a new button keeps whatever stars the
                    // prefab has enabled.
                    if(stars<1)
                        btn.transform.Find("Star1").GetComponent<Image>().enabled = false;
                    if(stars<2)
                        btn.transform.Find("Star2").GetComponent<Image>().enabled = false;
                    if(stars<3)
                        btn.transform.Find("Star3").GetComponent<Image>().enabled = false;
                 }
         }
 	}

    /// <summary>
    /// Assumes the children are already this page's buttons in order, with child k standing for
    /// mission pos*12+k.
    /// </summary>
    void UpdatePage() // Check image and stars
    {

         int pos = -1;
         for (int i = 0; i < this.transform.parent.childCount; i++)
         {
             if(this.transform.parent.GetChild(i) == this.transform)
                 pos = i;
         }
         //pos is the page number
         
         ManageMission manageMission = GameObject.FindObjectOfType<ManageMission>();
         
         int missionStars=0;
         for (int i=0;i<Config.AllMissions.Count;i++) {
             missionStars+=PlayerPrefs.GetInt("mission_"+(i+1), 0);
         }
         
         for (int i=pos*12;i<Config.AllMissions.Count;i++) {
             if (i-(pos*12)<12) {
                 GameObject btn = transform.GetChild(i-pos*12).gameObject;

                 // Check image (not every time)
                 if(missionStars>=Config.AllMissions[i].starsToUnlock)
                 {
                    // The mission image is assigned only when the sprite differs from it.
                    if(btn.transform.Find("missionImage").GetComponent<Image>().sprite != Config.AllMissions[i].missionImage)
                     {
                        btn.transform.Find("missionImage").GetComponent<Image>().sprite = Config.AllMissions[i].missionImage;
                    }
                 }
                else
                {
                    btn.transform.Find("missionImage").GetComponent<Image>().sprite = lockedImage;
                }
                 
                 int stars = PlayerPrefs.GetInt("mission_"+(i+1), 0);
                 // Unlike CreatePage, each star is set both on and off, because a reused button
                 // may still show the state from its last refresh.
                 if(stars<1)
                     btn.transform.Find("Star1").GetComponent<Image>().enabled = false;
                 else
                     btn.transform.Find("Star1").GetComponent<Image>().enabled = true;
                 
                 if(stars<2)
                     btn.transform.Find("Star2").GetComponent<Image>().enabled = false;
                 else
                     btn.transform.Find("Star2").GetComponent<Image>().enabled = true;
                 
                 if(stars<3)
                     btn.transform.Find("Star3").GetComponent<Image>().enabled = false;
                 else
                     btn.transform.Find("Star3").GetComponent<Image>().enabled = true;
             }
         }
    }

    /// <summary>
    /// A page with no children gets built; one that already has buttons gets refreshed with the
    /// current stars and unlocks.
    /// </summary>
    void OnEnable() {
        if(transform.childCount == 0)
        {
            CreatePage();
        }
        else
        {
            UpdatePage();
        }
    }
}
