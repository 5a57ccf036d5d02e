/*
 * Shows a tutorial overlay. Awake shows or hides each of eight arrows from its arrowActive flag
 * and applies the text manager's font to the label. Bomb starts a countdown only while the object
 * is active, and Update then destroys it after ten seconds.
 */
using UnityEngine;
using HDTextLanguage;
/// <summary>
/// 2020-02-18
/// 튜토리얼 오브젝트 스크립트
/// </summary>
public class TutorialObject : MonoBehaviour {

    public GameObject[] Arrow;  //튜토리얼 화살표
    public UILabel TutorialLabel;
    public int m_nIndex;
    private float DeleteTime;
    private bool bDeleteFlag;
    public bool[] arrowActive = new bool[8];    //화살표 활성화 여부

    void Awake() {
        ArrowActiveSetting();
        TextManager.instance.SetFont(TutorialLabel);
    }

    public void ArrowActiveSetting() {
        // Arrow needs at least eight entries, matching arrowActive's size.
        for(int i = 0; i < 8; i++) {
            if (arrowActive[i]) {
                Arrow[i].SetActive(true);
            }
            else{
                Arrow[i].SetActive(false);
            }
        }
    }

    public void LabelSetting(string labelText) {
        TutorialLabel.text = labelText;
    }

    //튜토리얼 끝나면 일정 시간 후 사라지도록
    public void Bomb() {
        if (transform.gameObject.activeSelf) {
            bDeleteFlag = true;
            
        }        
    }

    public void Delete() {
        if (gameObject != null) {
            Object.Destroy(gameObject);
        }
    }

    void Update() {
        if (bDeleteFlag) {
            // Counts up only after Bomb, using scaled frame time.
            DeleteTime += Time.deltaTime;
            if(DeleteTime > 10) {
                transform.gameObject.SetActive(false);
                Delete();
            }
        }
    }
}
