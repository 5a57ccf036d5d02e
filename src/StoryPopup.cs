/*
 * Plays a story as a sequence of steps, each naming an image and a vertical scroll target, inside
 * a clipped panel above the popup. StorySetting loads the steps for a story index and starts the
 * PlayStory coroutine. PlayStory loads each image, slides the clip region toward each step's
 * target, and waits on the Next button when the image changes. NextStory releases that wait, and
 * after the last step it closes the popup and unpauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryPopup : HDPopup.PopupBase
{
    //------------------------------------------------------------------
    //  unity inspector.
    //------------------------------------------------------------------
    public UILabel NextLabel;
    public GameObject NextButton;
    /// <summary>
    /// Set by PlayStory when a step's target Y is 0. While it is true, an image change waits.
    /// NextStory clears it.
    /// </summary>
    private bool NextButtonFlag = false;
    public int pageNumber;
    
    public UI2DSprite StorySprite;
    public UIPanel StoryPanel;
    /// <summary>
    /// Set once PlayStory has shown every step. From then on, NextStory closes the popup instead of
    /// only advancing.
    /// </summary>
    private bool CompleteFlag = false;
    List<DefineStruct.StoryStepData> StoryData;
    string strNowSpriteName = string.Empty;
    GameObject StoryObject;

    //------------------------------------------------------------------
    //  initial.
    //------------------------------------------------------------------
    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;

        this.SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        pageNumber = 0;

        NextLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Next");

        HDTextLanguage.TextManager.instance.SetFont(NextLabel);
    }
    protected override void StartPopup()
    {

    }
    protected override void EnablePopup()
    {
        
    }
    protected override void DisablePopup()
    {

    }
    protected override void UpdatePopup()
    {

    }
    protected override void LateUpdatePopup()
    {

    }

    public void StorySetting(int index)
    {
        // Draws the story panel one depth above this popup's panel, and 20 render-queue slots
        // later, so the story is drawn on top.
        StoryPanel.depth = GetComponent<UIPanel>().depth + 1;
        StoryPanel.startingRenderQueue = GetComponent<UIPanel>().startingRenderQueue + 20;

        StoryData = DataManager.instance.GetStorySetpData(index);
        StoryPanel.baseClipRegion = new Vector4(0, 1280, 720, 1280);
        StartCoroutine(PlayStory());
    }

    IEnumerator PlayStory()
    {
        // Each frame adds Time.fixedDeltaTime, not the real frame time. So the waits below count
        // frames: at a fixed step of 0.02, the one-second wait takes 51 frames.
        float changeTime = 0f;
        int nowCount = 0;
        float StartY = StoryPanel.baseClipRegion.y;
        while (true)
        {
            changeTime += Time.fixedDeltaTime;
            if (changeTime > 1f)
                break;
            yield return null;
        }
        changeTime = 0f;
        StoryPanel.baseClipRegion = new Vector4(0, 1280, 720, 1280);

        // Korean builds show a loaded sprite. Other builds create a story prefab under the clipped
        // panel and reset its scale to one after parenting.
        if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
        {
            StorySprite.gameObject.SetActive(true);
            StorySprite.sprite2D = ResourceManager.GetInstance().LoadSprite("Sprite/Story/" + StoryData[nowCount].strImageName);
            strNowSpriteName = StoryData[nowCount].strImageName;
            StartY = 1280;
        }
        else
        {
            StoryObject = Instantiate(Resources.Load("Prefab/Story/" + StoryData[nowCount].strImageName), new Vector3(0, 0, 0), transform.rotation) as GameObject;
            StoryObject.transform.parent = StoryPanel.transform;
            StoryObject.transform.localScale = new Vector3(1f, 1f, 1f);
            strNowSpriteName = StoryData[nowCount].strImageName;
            StartY = 1280;
        }
        

        while (true)
        {
            changeTime += Time.fixedDeltaTime;
            if (changeTime > 2f)
            {
                nowCount++;
                if (nowCount >= StoryData.Count)
                {
                    NextButton.SetActive(true);
                    break;
                }

                // Runs once per step, after more than two counted seconds. Passing the last step
                // shows Next and ends the loop.
                if (StoryData[nowCount].nPositionY == 0)
                    NextButtonFlag = true;

                // A new image name shows Next, waits while NextButtonFlag is set, swaps the image
                // and resets the clip to Y 1280. The same image hides Next and scrolls on from the
                // current Y.
                if (!strNowSpriteName.Equals(StoryData[nowCount].strImageName))
                {
                    NextButton.SetActive(true);
                    while (NextButtonFlag)
                    {
                        yield return null;
                    }

                    if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
                    {
                        StorySprite.sprite2D = ResourceManager.GetInstance().LoadSprite("Sprite/Story/" + StoryData[nowCount].strImageName);
                        strNowSpriteName = StoryData[nowCount].strImageName;
                    }
                    else
                    {
                        Destroy(StoryObject);
                        StoryObject = Instantiate(Resources.Load("Prefab/Story/" + StoryData[nowCount].strImageName), new Vector3(0, 0, 0), transform.rotation) as GameObject;
                        StoryObject.transform.parent = StoryPanel.transform;
                        strNowSpriteName = StoryData[nowCount].strImageName;
                        StoryObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    }

                    StartY = 1280;
                    StoryPanel.baseClipRegion = new Vector4(0, StartY, 720, 1280);
                }
                else
                {
                    NextButton.SetActive(false);
                    StartY = StoryPanel.baseClipRegion.y;
                }

                changeTime = 0f;
            }
            else
            {
                // Slides the clip Y from StartY to the step's target over 0.3 counted seconds,
                // then holds it there. For example, with StartY 1280, a target of 640 and
                // changeTime 0.15, percent is 0.5 and Y is 960.
                float percent = changeTime / 0.3f;
                percent = percent >= 1 ? 1 : percent;
                StoryPanel.baseClipRegion = new Vector4(0, StartY - (StartY - StoryData[nowCount].nPositionY) * percent, 720, 1280);
            }
            yield return null;
        }


        NextLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Okay");
        CompleteFlag = true;
    }

    /// <summary>
    /// Every press clears the wait flag. Only after completion does it destroy the prefab, close
    /// the popup and unpause.
    /// </summary>
    public void NextStory()
    {
        NextButtonFlag = false;

        if (CompleteFlag)
        {
            if (StoryObject != null)
            {
                Destroy(StoryObject);
            }

            ClosePopup();
            DataManager.instance.GamePause(false);
        }
    }
}
