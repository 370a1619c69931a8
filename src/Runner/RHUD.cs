using System.Collections.Generic;
using UnityEngine;

namespace Runner
{
    /// <summary>
    /// The run's HUD: the top bar, the finish, pause and buy panels, the fade and the digit sprites.
    /// </summary>
    public class RHUD : MonoBehaviour
    {
        public GUI_Top mc_GUI_Top;

        public GUI_Finish mc_GUI_Finish;

        public GameObject gui_bay;

        public GameObject gui_pause;

        /// <summary>
        /// The buy panel's two offers, one shown at a time.
        /// </summary>
        public GameObject bay_offer_1;

        public GameObject bay_offer_2;

        public SpriteRenderer fade;

        // Ten digit sprites each, 0 to 9: the score, the finish panel and the tap counter.
        public List<Sprite> listNumbers = new List<Sprite>();

        public List<Sprite> listNumbersWhite = new List<Sprite>();

        public List<Sprite> listNumbersBlue = new List<Sprite>();

        [HideInInspector]
        public bool isBasketOpen;

        [HideInInspector]
        public bool isStartGame;

        [HideInInspector]
        public bool isTutorial;

        private bool isRunBeforePause;

        private bool isKinematicBeforePause;

        private static RHUD instance;

        public static RHUD GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        public Sprite GetNumberSprite(int _digit)
        {
            return listNumbers[_digit];
        }

        public Sprite GetNumberWhiteSprite(int _digit)
        {
            return listNumbersWhite[_digit];
        }

        public Sprite GetNumberBlueSprite(int _digit)
        {
            return listNumbersBlue[_digit];
        }

        /// <summary>
        /// Starts a run: panels hidden, the counts shown, the track laid, the player running and
        /// the run music on.
        /// </summary>
        public void InitHUD()
        {
            mc_GUI_Finish.gameObject.SetActive(false);
            gui_pause.SetActive(false);
            gui_bay.SetActive(false);
            Core core = Core.GetInstance();
            mc_GUI_Top.SetAppleCount(core.greenApple, GUI_Top.AppleColor.GREEN);
            mc_GUI_Top.SetAppleCount(core.yellowApple, GUI_Top.AppleColor.YELLOW);
            mc_GUI_Top.SetAppleCount(core.redApple, GUI_Top.AppleColor.RED);
            mc_GUI_Top.SetAppleCount(core.blueApple, GUI_Top.AppleColor.BLUE);
            mc_GUI_Top.SetAppleCount(core.purpleApple, GUI_Top.AppleColor.PURPLE);
            if (core.bootsClick > 0)
            {
                GUI_Bonus.GetInstance().SetClick(core.bootsClick);
            }
            else
            {
                GUI_Bonus.GetInstance().SetClick(core.basketClick);
            }
            RLevel.myAddress.ResetDataGame();
            RPlayer.GetInstance().InitStart();
            SoundsController.GetInstance().PlayCycle(SoundsController.Track.RunBack);
        }

        public void Fade(float _alpha)
        {
            fade.color = new Color(0, 0, 0, _alpha);
        }

        public void FadeRemove(float _alpha)
        {
            Fade(_alpha);
        }

        /// <summary>
        /// Shows the pause panel; the player stops where it is and ignores taps until ResumeGame.
        /// </summary>
        public void PauseGame()
        {
            gui_pause.SetActive(true);
            RPlayer player = RPlayer.GetInstance();
            isRunBeforePause = player.isRun;
            isKinematicBeforePause = player.GetComponent<Rigidbody2D>().isKinematic;
            player.isRun = false;
            player.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        public void ResumeGame()
        {
            gui_pause.SetActive(false);
            RPlayer.GetInstance().isRun = isRunBeforePause;
            RPlayer.GetInstance().GetComponent<Rigidbody2D>().isKinematic = isKinematicBeforePause;
        }

        /// <summary>
        /// Leaves a pause, buy or finish panel for the menu, saving the progress as a restart does.
        /// </summary>
        public void ToHomeBtnClick()
        {
            gui_pause.SetActive(false);
            gui_bay.SetActive(false);
            mc_GUI_Finish.gameObject.SetActive(false);
            Core.GetInstance().UpdateSaveGame();
            RPlayer.GetInstance().InitSceneToStart();
            Core.GetInstance().LoadMenuCamera();
        }

        public void OpenBayPanel(int _type)
        {
            gui_bay.SetActive(true);
            bay_offer_1.SetActive(_type == 1);
            bay_offer_2.SetActive(_type == 2);
        }

        public void CloseBayPanel()
        {
            gui_bay.SetActive(false);
        }
    }
}
