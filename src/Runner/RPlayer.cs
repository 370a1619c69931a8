/*
 * Drives the runner character. Each frame while isRun is set, taps become jumps or a downward push
 * and also use up the boots and basket tap counters kept in Core. Ground raycasts then reset the
 * jump count, and the run ends if the body stalls for two seconds, a wall is ahead, or it touches
 * a bomb or a deadly wall. FixedUpdate keeps horizontal speed and spin fixed. Trigger contacts
 * collect apples, advance level segments and raise the speed tier. GameOver turns the collider
 * into a trigger and opens the result window two seconds later. InitStart, InitResurrect and
 * InitSceneToStart reset the shared run state before play.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Runner
{
    /// <summary>
    /// Works with the Core, GUI_Bonus, RHUD, GUI_Score, GUI_Finish, RLevel and SoundsController
    /// singletons, all of which must exist before the first tap or trigger contact.
    /// </summary>
    public class RPlayer : MonoBehaviour
    {
        #region variable

        public static int AppleX = 1;

        /// <summary>
        /// Set in Awake, so GetInstance returns null before then, and the last RPlayer to wake
        /// replaces any earlier one.
        /// </summary>
        private static RPlayer instance;

        private Rigidbody2D RBody;

        private CircleCollider2D RCCollider;

        private Transform myTransform;

        private SpriteRenderer SRenderer;

        public float speed;

        public float speedIncrement;

        public SpeedType currSpeedType;

        /// <summary>
        /// Jumps made since the last ground contact. A jump is allowed while it is below
        /// JumpIsOneOrTwo, and Raycast sets it back to 0.
        /// </summary>
        private int Jump;

        /// <summary>
        /// Upward velocity for a jump and for the start and game-over hops. Its negative value is
        /// used for the left-half downward push.
        /// </summary>
        public float JumpForce = 2;

        public bool isGameOver;

        private bool isGameOverColorChange;

        private bool isJumpInAir;

        private int apple;

        private int score;

        /// <summary>
        /// Maximum jumps before landing. Update raises it to 2 once the boots counter reaches zero,
        /// which unlocks the double jump.
        /// </summary>
        public int JumpIsOneOrTwo = 1;

        private RaycastHit2D Hit;

        private RaycastHit2D[] HitAll;

        public LayerMask Mask;

        public float DistansAppleUP;

        private float curDistansAppleUP;

        /// <summary>
        /// Spin in degrees per second applied in FixedUpdate. A negative value turns the body
        /// clockwise.
        /// </summary>
        private float AngularVelocity = -260;

        /// <summary>
        /// Short forward probe used only to detect a wall ahead, which ends the run.
        /// </summary>
        private Vector2 Dir = new Vector2(0.4f, 0);

        private Vector2 tst = Vector2.zero;

        public GameObject GUI_Bacground;


        public GameObject applTextObject;

        public GameObject jampEffect;

        public GameObject bombExplosionEffect;


        public GameObject trile_purple;

        public GameObject trile_orange;

        public GameObject trile_grey;


        public List<Sprite> ListEzhRun = new List<Sprite>();

        public List<Sprite> ListEzhIdle = new List<Sprite>();


        public ParticleSystem particleGameOver;

        private Transform tr;


        // Start game
        public bool isRun;

        /// <summary>
        /// When true, a right-half tap may jump even after Jump has reached the limit. The tap that
        /// uses it clears it.
        /// </summary>
        private bool isTopSlide;

        /// <summary>
        /// Seconds the body has had zero horizontal velocity. Past 2 seconds the run ends.
        /// </summary>
        public float waitForStart;

        private float waitForColor;

        /// <summary>
        /// Seconds since the last jump. A new jump needs more than 0.2.
        /// </summary>
        private float waitForJump;

        /// <summary>
        /// Seconds since the last left-half downward push. Another push needs more than 1.
        /// </summary>
        private float waitForTouchJump;

        /// <summary>
        /// Last x velocity written in FixedUpdate. Any difference from the body's current x
        /// velocity makes FixedUpdate write speed again.
        /// </summary>
        private float lastVelocity = 1f;

        private float lastAngularVelocity = -260;

        /// <summary>
        /// X position where a score point was last counted.
        /// </summary>
        private float lastPos;

        /// <summary>
        /// Last LevelTrigger touched, and the anchor for InitResurrect. It stays null until the
        /// first trigger.
        /// </summary>
        private GameObject tmpChackPoint;

        /// <summary>
        /// Seconds since the last jump. Ground hits during the first 0.3 s are ignored so the
        /// takeoff frame does not reset Jump.
        /// </summary>
        private float timeLastJamp;

        /// <summary>
        /// Straight-down ground probe.
        /// </summary>
        private Vector2 Dir90 = new Vector2(0, -0.5f);

        /// <summary>
        /// Down-forward and down-back ground probes, so the player can land on edges and slopes
        /// where the straight-down ray misses.
        /// </summary>
        private Vector2 Dir45 = new Vector2(0.45f, -0.45f);

        private Vector2 DirMinus45 = new Vector2(-0.45f, -0.45f);


        #endregion

        /// <summary>
        /// Four speed tiers. Each step up adds speedIncrement once, so the top tier runs at the
        /// base speed plus three increments.
        /// </summary>
        public enum SpeedType
        {
            SPEED_1,
            SPEED_2,
            SPEED_3,
            SPEED_4
        }


        public static RPlayer GetInstance()
        {
            return instance;
        }


        /// <summary>
        /// Caches components and registers the singleton before any Start or Update that calls
        /// GetInstance.
        /// </summary>
        private void Awake()
        {
            instance = this;
            RBody = GetComponent<Rigidbody2D>();
            myTransform = GetComponent<Transform>();
            SRenderer = GetComponent<SpriteRenderer>();
            RCCollider = GetComponent<CircleCollider2D>();
            tr = transform;
        }

        private void Update()
        {
            if (isRun)
            {
                #region click

                // Both cooldown timers advance every running frame, whether or not there is a tap.
                waitForJump += Time.deltaTime;
                waitForTouchJump += Time.deltaTime;
                // Each tap on either side first uses up a bonus counter: the boots counter while
                // it is positive, otherwise the basket counter. The counter display then shows the
                // one still in use.
                if (Input.GetMouseButtonDown(0))
                {
                    if (Core.GetInstance().bootsClick > 0)
                    {
                        Core.GetInstance().bootsClick--;
                        if (Core.GetInstance().bootsClick > 0)
                        {
                            GUI_Bonus.GetInstance().SetClick(Core.GetInstance().bootsClick);
                        }
                        else
                        {
                            // The boots counter just ran out, so the display switches to the
                            // basket counter.
                            GUI_Bonus.GetInstance().SetClick(Core.GetInstance().basketClick);
                        }
                    }
                    else if (Core.GetInstance().basketClick >= 0)
                    {
                        Core.GetInstance().basketClick--;
                        GUI_Bonus.GetInstance().SetClick(Core.GetInstance().basketClick);
                    }

                    // Checked on every tap once boots reaches zero. It enables the double jump,
                    // shows the boots and passive basket icons, and moves the counter display
                    // down.
                    if (Core.GetInstance().bootsClick == 0)
                    {
                        GUI_Bonus.GetInstance().boots.SetActive(true);
                        GetInstance().JumpIsOneOrTwo = 2;
                        GUI_Bonus.GetInstance().basketpassive.SetActive(true);
                        var click = GUI_Bonus.GetInstance().click;
                        click.transform.localPosition = new Vector3(click.transform.localPosition.x, -2.54f,
                                                                     click.transform.localPosition.z);
                    }

                    // With the basket counter at 1 or lower, the basket bonus opens, which doubles
                    // each apple pickup in OnTriggerEnter2D, and the tap counter is hidden.
                    if (Core.GetInstance().basketClick <= 1)
                    {
                        RHUD.GetInstance().isBasketOpen = true;
                        GUI_Bonus.GetInstance().basket.SetActive(true);
                        GUI_Bonus.GetInstance().click.SetActive(false);
                    }

                    // A left-half tap, at most once per second, pushes the body down at JumpForce.
                    // ResetInputAxes and return skip the jump check and the rest of this frame,
                    // including Raycast and the stall check.
                    if (waitForTouchJump > 1f)
                    {
                        if (Input.mousePosition.x < Screen.width/2)
                        {
                            waitForTouchJump = 0;
                            RBody.velocity = new Vector2(RBody.velocity.x, -JumpForce);
                            Input.ResetInputAxes();
                            return;
                        }
                    }
                    // With JumpIsOneOrTwo = 2, a first tap moves Jump from 0 to 1 and a second
                    // from 1 to 2. A third is refused until Raycast finds ground, and every jump
                    // also needs the 0.2 s cooldown.
                    if (((Jump < JumpIsOneOrTwo) && waitForJump > 0.2f) || (isTopSlide && waitForJump > 0.2f))
                    {
                        if (Input.mousePosition.x > Screen.width/2)
                        {
                            isTopSlide = false;
                            // Distance from the top and right edges as percent of the screen. Taps
                            // within 15% from top, or within 25% from top and 11% from right, are
                            // ignored, keeping the top HUD and the corner button from also
                            // jumping.
                            float yFromTop = (Screen.height - Input.mousePosition.y)*100/Screen.height;
                            float xFromRight = (Screen.width - Input.mousePosition.x)*100/Screen.width;
                            // On a 1920x1080 screen, a tap at (1800, 1000) gives yFromTop ≈ 7.4
                            // and xFromRight = 6.25, so it makes no jump.
                            if ((yFromTop > 15 && xFromRight > 11) || yFromTop > 25)
                            {
                                SoundsController.GetInstance().PlaySingle(SoundsController.Track.Jump);
                                timeLastJamp = 0;
                                waitForJump = 0;
                                Jump++;
                                RBody.velocity = new Vector2(RBody.velocity.x, JumpForce);
                                // A count of exactly 2 means an air jump, which gets its own
                                // effect at the player's position.
                                if (Jump == 2)
                                {
                                    GameObject tmpGO = Instantiate(jampEffect);
                                    tmpGO.transform.position = transform.position;
                                    tmpGO.SetActive(true);
                                }
                            }
                        }
                    }
                }

                #endregion

                // Ground and wall probes run after input, so a jump made this frame starts the 0.3
                // s grace before ground can reset Jump.
                Raycast();

                // Если игрок не движется дольше 2 секунд, игра заканчивается
                if (RBody.velocity.x == 0)
                {
                    waitForStart += Time.deltaTime;
                }
                else
                {
                    waitForStart = 0;
                }
                // The test is for exact zero, so any horizontal drift resets waitForStart in the
                // branch above.
                if (RBody.velocity.x == 0 && waitForStart > 2f)
                {
                    print("GameOver_1");
                    // The timer is cleared before GameOver. GameOver then clears isRun, which
                    // stops this Update logic until a run is started again.
                    waitForStart = 0;
                    GameOver();
                }

                // Score stops once the run is over, even while the body still moves.
                if (!isGameOver)
                {
                    UpdateDictance();
                }
            }
        }

        /// <summary>
        /// Keeps the run moving at a fixed pace in physics steps while leaving vertical motion to
        /// gravity and jumps.
        /// </summary>
        private void FixedUpdate()
        {
            if (isRun)
            {
                // Reapplies speed when the body's x velocity no longer matches what was last
                // written, after a collision slows it or after SpeedUp changes speed. Y velocity
                // is kept.
                if (lastVelocity != RBody.velocity.x)
                {
                    RBody.velocity = new Vector2(speed, GetComponent<Rigidbody2D>().velocity.y);
                    lastVelocity = speed;
                }
                // Same correction for spin, so collisions cannot stop the body's rotation.
                if (lastAngularVelocity != RBody.angularVelocity)
                {
                    RBody.angularVelocity = AngularVelocity;
                    lastAngularVelocity = AngularVelocity;
                }
            }
        }

        /// <summary>
        /// Adds one point for every more than 2 units travelled. For example, with lastPos 0 and x
        /// reaching 2.1, score rises by 1 and lastPos becomes 2.1, so the next point needs x above
        /// 4.1 and the leftover distance is dropped.
        /// </summary>
        private void UpdateDictance()
        {
            if (Mathf.Abs(tr.position.x - lastPos) > 2)
            {
                lastPos = tr.position.x;
                score++;
                GUI_Score.GetInstance().SetScore(score);
            }
        }

        /// <summary>
        /// Handles every pickup and hazard by collider tag, and only while a run is active.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (isRun)
            {
                if (other.transform.CompareTag("Apple"))
                {
                    SoundsController.GetInstance().PlaySingle(SoundsController.Track.AppleUp);
                    RObject tmpRobject = other.GetComponent<RObject>();
                    // Each apple is worth 1, or 2 while the basket bonus is open.
                    int addCountBonus = 1;
                    if (RHUD.GetInstance().isBasketOpen)
                    {
                        addCountBonus++;
                    }

                    // The amount is assigned to the Core member for the apple's colour: AppleX4
                    // goes to purple and AppleX5 to blue.
                    if (tmpRobject.BonusType == RObject.enTypeObject.AppleX1)
                    {
                        Core.GetInstance().greenApple = addCountBonus;
                    }
                    else if (tmpRobject.BonusType == RObject.enTypeObject.AppleX2)
                    {
                        Core.GetInstance().yellowApple = addCountBonus;
                    }
                    else if (tmpRobject.BonusType == RObject.enTypeObject.AppleX3)
                    {
                        Core.GetInstance().redApple = addCountBonus;
                    }
                    else if (tmpRobject.BonusType == RObject.enTypeObject.AppleX5)
                    {
                        Core.GetInstance().blueApple = addCountBonus;
                    }
                    else if (tmpRobject.BonusType == RObject.enTypeObject.AppleX4)
                    {
                        Core.GetInstance().purpleApple = addCountBonus;
                    }

                    // Shows a floating "+N" effect with particles at the apple, tinted with the
                    // apple's colour.
                    MoveUpApple moveApple = RLevel.myAddress.InstanceAppleExplosion();
                    moveApple.Init(other.transform.position);
                    moveApple.txtMesh.text = "+" + addCountBonus;
                    moveApple.txtMesh.color = tmpRobject.appleColor;
                    moveApple.GetComponent<ParticleSystem>().startColor = tmpRobject.appleColor;
                    moveApple.GetComponent<ParticleSystem>().Play();

                    // The apple is moved up to y = 20 rather than disabled, which takes it out of
                    // the player's path while it stays active.
                    other.transform.position = new Vector3(other.transform.position.x, 20,
                                                            other.transform.position.z);
                }
                else if (other.transform.CompareTag("Bomb"))
                {
                    // The bomb is hidden and an explosion spawned where it was before the run
                    // ends.
                    other.gameObject.SetActive(false);
                    GameObject tmpBomb =
                        Instantiate(bombExplosionEffect, other.transform.position, Quaternion.identity) as
                        GameObject;
                    tmpBomb.SetActive(true);
                    GameOver();
                    SoundsController.GetInstance().PlaySingle(SoundsController.Track.Bomb);
                }
                else if (other.transform.CompareTag("Crash"))
                {
                    // Crash blocks only start their effect. The run goes on.
                    other.GetComponent<BlockBlim>().StartBlim();
                }
                else if (other.transform.CompareTag("LevelTrigger"))
                {
                    // Remembers the checkpoint for InitResurrect and counts segments passed. From
                    // the fourth segment on, each trigger makes RLevel create another segment.
                    // NumberStec is raised before SpeedUp reads it.
                    tmpChackPoint = other.gameObject;
                    RLevel.myAddress.NumberStec++;
                    if (RLevel.myAddress.NumberStec > 3)
                    {
                        RLevel.myAddress.Create();
                    }
                    SpeedUp();
                }
                else if (other.transform.CompareTag("WallDead"))
                {
                    // Contact with a deadly wall ends the run, as with a bomb.
                    particleGameOver.Play();
                    GameOver();
                }
            }
        }

        /// <summary>
        /// Runs every running frame. A wall straight ahead ends the run. Otherwise the three
        /// downward probes are tried in turn, and the first Wall hit found at least 0.3 s after a
        /// jump resets Jump and returns.
        /// </summary>
        private void Raycast()
        {
            if (isRun)
            {
                timeLastJamp += Time.deltaTime;
                // Reaches 0.3 units forward from the body's centre and tests only layers in Mask.
                // The first Wall-tagged hit calls GameOver and stops the loop, but the ground
                // probes below still run this frame.
                HitAll = Physics2D.RaycastAll(myTransform.position, Dir, 0.3f, Mask);
                for (int k = 0; k < HitAll.Length; k++)
                {
                    if (HitAll[k].collider != null && HitAll[k].collider.CompareTag("Wall"))
                    {
                        print("GameOver_3");
                        particleGameOver.Play();
                        GameOver();
                        break;
                    }
                }
                // направления для Jump не для Дед
                HitAll = Physics2D.RaycastAll(myTransform.position, Dir90, 0.5f, Mask);
                // A Wall hit within 0.5 units below counts as ground.
                for (int j = 0; j < HitAll.Length; j++)
                {
                    if (HitAll[j].collider != null && HitAll[j].collider.CompareTag("Wall"))
                    {
                        // A hit inside the 0.3 s after a jump is skipped, and the search goes on
                        // through the remaining hits and probes.
                        if (timeLastJamp > 0.3f)
                        {
                            Jump = 0;
                            if (isJumpInAir)
                            {
                                // The landing sound plays only when isJumpInAir is set.
                                SoundsController.GetInstance().PlaySingle(SoundsController.Track.Land);
                            }
                            isJumpInAir = false;
                            return;
                        }
                    }
                }
                // Diagonal probes catch ground ahead of or behind the body when the straight-down
                // ray finds nothing.
                HitAll = Physics2D.RaycastAll(myTransform.position, Dir45, 0.45f, Mask);
                for (int j = 0; j < HitAll.Length; j++)
                {
                    if (HitAll[j].collider != null && HitAll[j].collider.CompareTag("Wall"))
                    {
                        if (timeLastJamp > 0.3f)
                        {
                            Jump = 0;
                            if (isJumpInAir)
                            {
                                SoundsController.GetInstance().PlaySingle(SoundsController.Track.Land);
                            }
                            isJumpInAir = false;
                            return;
                        }
                    }
                }
                HitAll = Physics2D.RaycastAll(myTransform.position, DirMinus45, 0.45f, Mask);
                for (int j = 0; j < HitAll.Length; j++)
                {
                    if (HitAll[j].collider != null && HitAll[j].collider.CompareTag("Wall"))
                    {
                        if (timeLastJamp > 0.3f)
                        {
                            Jump = 0;
                            if (isJumpInAir)
                            {
                                SoundsController.GetInstance().PlaySingle(SoundsController.Track.Land);
                            }
                            isJumpInAir = false;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called from each LevelTrigger contact. The tier goes up only when the segment count is a
        /// multiple of 5: counts 5, 10 and 15 give SPEED_2, SPEED_3 and SPEED_4, and later
        /// multiples change nothing.
        /// </summary>
        public void SpeedUp()
        {
            if (RLevel.myAddress.NumberStec%5 == 0)
            {
                if (currSpeedType == SpeedType.SPEED_1)
                {
                    currSpeedType = SpeedType.SPEED_2;
                    speed += speedIncrement;
                }
                else if (currSpeedType == SpeedType.SPEED_2)
                {
                    currSpeedType = SpeedType.SPEED_3;
                    speed += speedIncrement;
                }
                else if (currSpeedType == SpeedType.SPEED_3)
                {
                    currSpeedType = SpeedType.SPEED_4;
                    speed += speedIncrement;
                }
            }
        }

        /// <summary>
        /// isTrigger doubles as the "already over" flag, so a second call in the same frame (a wall
        /// ray plus a trigger contact, say) returns at once. Turning the collider into a trigger
        /// also lets the body drop through the level.
        /// </summary>
        private void GameOver()
        {
            if (RCCollider.isTrigger)
            {
                return;
            }
            isGameOver = true;
            RCCollider.isTrigger = true;
            speed = 0;
            isRun = false;
            // Switches to the idle sprite for the chosen skin.
            SetActualSkinEzh(Core.GetInstance().selectEzhSkin, false);
            // X velocity is cleared and the body given an upward hop at JumpForce before it falls.
            RBody.velocity = Vector2.zero;
            RBody.velocity = new Vector2(RBody.velocity.x, JumpForce);
            AdShow.GetInstance().ShowAds();
            // Invoke calls the method by name, so renaming OpenRestartWindow breaks this call
            // without a compile error.
            Invoke("OpenRestartWindow", 2);
            SoundsController.GetInstance().PlayCycleStop();
            SoundsController.GetInstance().PlaySingle(SoundsController.Track.WallBam);
        }

        /// <summary>
        /// Shows the finish panel. Only a score strictly above the stored best counts as a new
        /// best, so a tie shows the red text and the fail sound.
        /// </summary>
        public void OpenRestartWindow()
        {
            RHUD.GetInstance().Fade(0.5f);
            RHUD.GetInstance().mc_GUI_Finish.gameObject.SetActive(true);
            Color c_color = new Color(0.82f, 0.26f, 0.15f, 1); //Red
            if (score > Core.GetInstance().bestScore)
            {
                c_color = new Color(0.37f, 0.59f, 0.06f, 1f); //green
                // NEW Besr Score!!
                Core.GetInstance().bestScore = score;
                GUI_Finish.GetInstance().green_current_text.SetActive(true);
                GUI_Finish.GetInstance().red_current_text.SetActive(false);
                SoundsController.GetInstance().PlaySingle(SoundsController.Track.RunWin);

                // Scores above 250 are sent to analytics, and only scores below 1500 go to the
                // leaderboard.
                if (score > 250)
                {
                    GoogleAnaliticsManager.CreateEventAnalytics("Score", "Best score", string.Empty + score);    
                }
                if (score < 1500)
                {
                    GoogleLiderboardManager.GetInstance().SubmitScore(score);    
                }
            }
            else
            {
                GUI_Finish.GetInstance().green_current_text.SetActive(false);
                GUI_Finish.GetInstance().red_current_text.SetActive(true);
                SoundsController.GetInstance().PlaySingle(SoundsController.Track.RunFail);
            }
            GUI_Finish.GetInstance().SetCurrentScore(score, c_color);
            GUI_Finish.GetInstance().SetBestScore(Core.GetInstance().bestScore);
            // Freezes the body under the finish panel. InitStart and InitResurrect clear this, and
            // InitSceneToStart does not.
            RBody.isKinematic = true;
            GUI_Finish.GetInstance().return_btn.SetActive(true);
        }

        /// <summary>
        /// Resets the player to the start pose for the menu scene without starting a run. It leaves
        /// isRun, isKinematic and lastPos unchanged and schedules no banner.
        /// </summary>
        public void InitSceneToStart()
        {
            SetActualSkinEzh(Core.GetInstance().selectEzhSkin, true);

            // Skins 4, 5 and 6 each turn on one trail object. Any other skin index turns all three
            // off.
            if (Core.GetInstance().selectEzhSkin == 4)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(true);
            }
            else if (Core.GetInstance().selectEzhSkin == 5)
            {
                trile_purple.SetActive(true);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }
            else if (Core.GetInstance().selectEzhSkin == 6)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(true);
                trile_grey.SetActive(false);
            }
            else
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }

            isGameOver = false;
            RCCollider.isTrigger = false;
            isGameOverColorChange = false;
            SRenderer.color = Color.white;
            waitForStart = 0;
            speed = 4.5f;
            score = 0;
            apple = 0;
            currSpeedType = SpeedType.SPEED_1;
            // The fixed start point is shared with InitStart.
            transform.position = new Vector3(-8.53f, 1.25f, 0);
            transform.rotation = Quaternion.identity;
            RHUD.GetInstance().isStartGame = false;
            RBody.velocity = Vector3.zero;
        }

        /// <summary>
        /// Full reset followed by the start of a run. lastPos is set to the start x, so the first
        /// point comes after 2 units, and the body gets an upward kick at JumpForce.
        /// </summary>
        public void InitStart()
        {
            SetActualSkinEzh(Core.GetInstance().selectEzhSkin, true);

            if (Core.GetInstance().selectEzhSkin == 4)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(true);
            }
            else if (Core.GetInstance().selectEzhSkin == 5)
            {
                trile_purple.SetActive(true);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }
            else if (Core.GetInstance().selectEzhSkin == 6)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(true);
                trile_grey.SetActive(false);
            }
            else
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }

            isGameOver = false;
            RCCollider.isTrigger = false;
            isGameOverColorChange = false;
            SRenderer.color = Color.white;
            RBody.isKinematic = false;
            waitForStart = 0;
            speed = 4.5f;
            score = 0;
            apple = 0;
            currSpeedType = SpeedType.SPEED_1;
            transform.position = new Vector3(-8.53f, 1.25f, 0);
            lastPos = transform.position.x;
            GUI_Score.GetInstance().SetScore(score);
            transform.rotation = Quaternion.identity;
            RHUD.GetInstance().isStartGame = false;
            RHUD.GetInstance().isTutorial = false;
            isRun = true;
            RBody.velocity = new Vector2(RBody.velocity.x, JumpForce);

            // The banner shows after a random delay of 5 to 20 seconds, called by method name.
            Invoke("StartShowAds", Random.Range(5f, 20f));
        }

        /// <summary>
        /// Like InitStart, but placed 3 units left of the last level trigger. Needs tmpChackPoint
        /// set, so a trigger must have been hit first.
        /// </summary>
        public void InitResurrect()
        {
            SetActualSkinEzh(Core.GetInstance().selectEzhSkin, true);

            if (Core.GetInstance().selectEzhSkin == 4)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(true);
            }
            else if (Core.GetInstance().selectEzhSkin == 5)
            {
                trile_purple.SetActive(true);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }
            else if (Core.GetInstance().selectEzhSkin == 6)
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(true);
                trile_grey.SetActive(false);
            }
            else
            {
                trile_purple.SetActive(false);
                trile_orange.SetActive(false);
                trile_grey.SetActive(false);
            }

            isGameOver = false;
            RCCollider.isTrigger = false;
            isGameOverColorChange = false;
            SRenderer.color = Color.white;
            RBody.isKinematic = false;
            waitForStart = 0;
            speed = 4.5f;
            score = 0;
            apple = 0;
            currSpeedType = SpeedType.SPEED_1;
            // For example, a checkpoint at x = 40 puts the player at (37, 1.25). Score, speed and
            // tier still start over.
            transform.position = new Vector3(tmpChackPoint.transform.position.x - 3, 1.25f, 0);
            lastPos = transform.position.x;
            GUI_Score.GetInstance().SetScore(score);
            transform.rotation = Quaternion.identity;
            RHUD.GetInstance().isStartGame = false;
            RHUD.GetInstance().isTutorial = false;
            isRun = true;
            RBody.velocity = new Vector2(RBody.velocity.x, JumpForce);

            Invoke("StartShowAds", Random.Range(5f, 20f));
        }

        /// <summary>
        /// Shows the banner unless the "Ads" pref is set; Core.AdMonitor hides it in the menu.
        /// </summary>
        public void StartShowAds()
        {
            GoogleMobileAdBanner banner = GoogleAdMobManager.GetInstance().banner1;
            // Any stored "Ads" value other than 0 suppresses the banner, as does a missing banner
            // object.
            if (banner != null && PlayerPrefs.GetInt("Ads", 0) == 0)
            {
                banner.Show();
            }
        }

        /// <summary>
        /// Takes the skin index into the run or idle sprite list. The index must be valid for the
        /// list chosen, or the list indexer throws.
        /// </summary>
        public void SetActualSkinEzh(int _levelSkin, bool _isRunSkin)
        {
            if (_isRunSkin)
            {
                SRenderer.sprite = ListEzhRun[_levelSkin];
            }
            else
            {
                SRenderer.sprite = ListEzhIdle[_levelSkin];
            }
        }

    }
}
