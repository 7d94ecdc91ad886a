/*
 * Shows or hides the left and right page arrows of a stage-select page each time it is enabled.
 * DungeonCNum is the page number: page 1 has no left arrow, page 20 has no right arrow, pages 2 to
 * 19 always show the left arrow, and any other number hides both. On pages 1 to 19 the right arrow
 * appears only once the cleared-stage count, the value SelectMap_New uses for difficulty 0,
 * reaches ten times the page number, so pages unlock in steps of ten.
 */
using UnityEngine;


public class SelectMap_TopButton : MonoBehaviour
{
    public int DungeonCNum;
    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;

    /// <summary>
    /// Runs on every enable, so reactivating a parent refreshes the arrows against the current
    /// cleared count.
    /// </summary>
    void OnEnable()
    {
        CheckBtnRightLeft();
    }

    void CheckBtnRightLeft()
    {
        // Read from ClearStage for every page, whatever difficulty is selected.
        int MaxMapCount = Singleton<DataManager>.Instance.gameData.ClearStage;

        switch (DungeonCNum)
        {
            // Example: with 25 stages cleared, pages 1 and 2 show the right arrow, while page 3
            // hides it because 25 < 30.
            case 1:
                BTN_LEFT.SetActive(false);
                if (MaxMapCount < 10)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);

                break;
            // From page 2 on the left arrow always shows; the right-arrow threshold is the page
            // number times ten, here 20.
            case 2:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 20)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 3:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 30)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 4:
                BTN_LEFT.SetActive(true);
                if (MaxMapCount < 40)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;

            case 5:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 50)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 6:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 60)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 7:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 70)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 8:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 80)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 9:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 90)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            // At page 10 the right arrow needs 100 cleared stages; the threshold keeps rising by
            // ten per page up to 190 at page 19.
            case 10:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 100)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 11:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 110)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 12:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 120)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 13:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 130)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 14:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 140)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 15:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 150)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 16:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 160)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 17:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 170)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            case 18:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 180)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            // Page 19 is the last page with a threshold; reaching 190 cleared stages shows its
            // right arrow.
            case 19:
                BTN_LEFT.SetActive(true);

                if (MaxMapCount < 190)
                    BTN_RIGHT.SetActive(false);
                else
                    BTN_RIGHT.SetActive(true);
                break;
            // The last page hides the right arrow whatever the cleared count.
            case 20:
                BTN_LEFT.SetActive(true);

                BTN_RIGHT.SetActive(false);

                break;
            // Page numbers outside 1 to 20, including an int field's default 0, hide both arrows.
            default:
                BTN_LEFT.SetActive(false);
                BTN_RIGHT.SetActive(false);
				
				break;

        }

    }
}
