/*
 * Plays a scripted cutscene and then returns to the entrance scene. Start caches the camera, the
 * subtitle UI, three fighters with their Animator and CharNav components, and two voice
 * AudioSources, and hides the son. Every frame, Update first advances sceneMacro, a timed state
 * machine in which each step sets subtitle text, camera targets, animations and a voice, then
 * picks the next status and its delay. It then calls updateCam, which eases the main camera toward
 * those targets. The two methods share the target fields, so sceneMacro only states where the
 * camera should go and updateCam does the moving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class movescene1 : MonoBehaviour
{
    /// <summary>
    /// Cached main camera; the steps change camera targets only when it is not null.
    /// </summary>
    private Camera cam;

    private Image imgPanel;
    private Text txtScript;
    private Button btnNext;

    private GameObject goDaddy;
    private GameObject goSon;
    private GameObject goBadMaster;

    private Animator animDaddy;
    private Animator animSon;
    private Animator animBadMaster;

    private CharNav navDaddy;
    private CharNav navSon;
    private CharNav navBadMaster;

    /// <summary>
    /// Two sources, one per speaker, each holding one clip that Play restarts whenever that side
    /// speaks a line.
    /// </summary>
    private AudioSource audEnemy;
    private AudioSource audMy;
    private AudioClip audioEnemy;
    private AudioClip audioMy;

    /// <summary>
    /// Current cutscene step; it starts at the enum's default value and sceneMacro advances it one
    /// step each time the timer expires.
    /// </summary>
    private eMovieStatus status;
    /// <summary>
    /// Time.time at which the next step may run; it starts at 0, so the first step runs on the
    /// first frame.
    /// </summary>
    private float timeNextScene;

    /// <summary>
    /// The target fields hold where the current step wants the camera, and the follow fields hold
    /// the eased pose written each frame. Starting both at the same values keeps the camera still
    /// until a step moves the target.
    /// </summary>
    private Vector3 targetPos = new Vector3(0f, 1.5f, -2f);
    private Vector3 targetAng = new Vector3(0f, -30f, 0f);
    private Vector3 followPos = new Vector3(0f, 1.5f, -2f);
    private Vector3 followAng = new Vector3(0f, -30f, 0f);

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        initSound();

        imgPanel = GameObject.Find("PanelScript").GetComponent<Image>();
        txtScript = GameObject.Find("TextScript").GetComponent<Text>();
        btnNext = GameObject.Find("ButtonNext").GetComponent<Button>();
        goDaddy = GameObject.Find("fighter_daddy");
        if (goDaddy != null)
        {
            animDaddy = goDaddy.GetComponent<Animator>();
            navDaddy = goDaddy.GetComponent<CharNav>();
        }

        goSon = GameObject.Find("fighter_son");
        if (goSon != null)
        {
            animSon = goSon.GetComponent<Animator>();
            navSon = goSon.GetComponent<CharNav>();
        }

        goBadMaster = GameObject.Find("fighter_badMaster");
        if (goBadMaster != null)
        {
            animBadMaster = goBadMaster.GetComponent<Animator>();
            navBadMaster = goBadMaster.GetComponent<CharNav>();
        }

        // The son is found while still active and only then hidden. GameObject.Find skips inactive
        // objects, so caching goSon before this line is what lets scene10 show him again.
        if (goSon != null)
        {
            goSon.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The step runs before the camera update, so targets set this frame already steer this
        // frame's camera move.
        sceneMacro();

        updateCam();
    }

    private void initSound()
    {
        // The sources are added to this object at runtime rather than taken from the scene. If a
        // clip is missing under Resources, the as-cast yields null, the clip stays unset and later
        // Play calls produce no sound.
        audEnemy = gameObject.AddComponent<AudioSource>();
        audMy = gameObject.AddComponent<AudioSource>();
        audioEnemy = Resources.Load("sound/speakEnemy") as AudioClip;
        audioMy = Resources.Load("sound/speakMy") as AudioClip;
        if(audEnemy != null && audioEnemy != null)
        {
            audEnemy.clip = audioEnemy;
        }
        if(audMy != null && audioMy != null)
        {
            audMy.clip = audioMy;
        }
    }

    private void updateCam()
    {
        // Frame-rate-scaled exponential easing: at 60 fps Time.deltaTime is about 0.0167, so t is
        // about 0.33 and each frame closes a third of the remaining gap. Vector3.Lerp clamps t to
        // 1, so below 20 fps the camera jumps straight to the target.
        followPos = Vector3.Lerp(followPos, targetPos, (20f * Time.deltaTime));
        Camera.main.transform.localPosition = followPos;

        // Angles ease five times slower, with t about 0.067 at 60 fps. Euler angles are lerped per
        // component, so a yaw change from -30 to 30 degrees sweeps numerically through 0.
        followAng = Vector3.Lerp(followAng, targetAng, (4f * Time.deltaTime));
        Camera.main.transform.localEulerAngles = followAng;
    }

    /// <summary>
    /// Advances the cutscene by at most one step per call. Each case sets the delay before the next
    /// step, the next status and the effects of this step. Once the timer below is set, later calls
    /// return early until Time.time reaches it.
    /// </summary>
    private void sceneMacro()
    {
        float nextTime = 0f;

        // Waiting here keeps the current step on screen: a 3-second delay set at Time.time 10
        // holds the step until Time.time reaches 13.
        if (timeNextScene > Time.time)
        {
            return;
        }

        switch (status)
        {
            // Opening step: shows the subtitle panel, sets the first line and plays the enemy
            // voice; the camera target repeats the initial pose.
            case eMovieStatus.scene1:
                nextTime = 3f;
                status = eMovieStatus.scene2;
                if (imgPanel != null)
                {
                    imgPanel.gameObject.SetActive(true);
                }
                if(cam != null)
                {
                    targetPos = new Vector3(0f, 1.5f, -2f);
                    targetAng = new Vector3(0, -30, 0f);
                }
                if(txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.HEYOLDMANNOTITSTILLGOINGON);
                }
                if(audEnemy != null)
                {
                    audEnemy.Play();
                }
                break;
            // Camera yaw target swings from -30 to 30 degrees, and the other voice plays with the
            // reply.
            case eMovieStatus.scene2:
                nextTime = 3f;
                status = eMovieStatus.scene3;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1.5f, -2f);
                    targetAng = new Vector3(0, 30, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.GIVEMEMORETIMEPLZ);
                }
                if(audMy != null)
                {
                    audMy.Play();
                }
                break;
            case eMovieStatus.scene3:
                nextTime = 3f;
                status = eMovieStatus.scene4;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1.5f, -2f);
                    targetAng = new Vector3(0, -30, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.YOUSTILLDONOTUNDERSTANDPOWER);
                }
                if(animBadMaster != null)
                {
                    // Animator.Play with layer -1 and normalized time 0 restarts the named state
                    // from its beginning, even if it is already playing.
                    animBadMaster.Play("laugh", -1, 0f);
                }
                if(audEnemy != null)
                {
                    audEnemy.Play();
                }
                break;
            case eMovieStatus.scene4:
                nextTime = 3f;
                status = eMovieStatus.scene5;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1f, -8f);
                    targetAng = new Vector3(0, 0, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.ICANTWAITNOMORE);
                }
                if(audEnemy != null)
                {
                    audEnemy.Play();
                }
                if(animBadMaster != null)
                {
                    animBadMaster.Play("idle", -1, 0f);
                }
                if(animDaddy != null)
                {
                    animDaddy.Play("ma1_idle", -1, 0f);
                }
                break;
            // Clears the subtitle for a one-second exchange of animations with no voice.
            case eMovieStatus.scene5:
                nextTime = 1f;
                status = eMovieStatus.scene6;
                if(txtScript != null)
                {
                    txtScript.text = string.Empty;
                }
                if(animBadMaster != null)
                {
                    animBadMaster.Play("zapzap", -1, 0f);
                }
                if(animDaddy != null)
                {
                    animDaddy.Play("straight", -1, 0f);
                }
                break;
            case eMovieStatus.scene6:
                nextTime = 1.5f;
                status = eMovieStatus.scene7;
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.WHAAATA);
                }
                if (animBadMaster != null)
                {
                    animBadMaster.Play("uppercut", -1, 0f);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("zapzap", -1, 0f);
                }
                break;
            case eMovieStatus.scene7:
                nextTime = 2f;
                status = eMovieStatus.scene8;
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.HEREISMYSPECIALATTACK);
                }
                if(audEnemy != null)
                {
                    audEnemy.Play();
                }
                if (animBadMaster != null)
                {
                    animBadMaster.Play("ma1_kick1", -1, 0f);
                }
                if(navBadMaster != null)
                {
                    // CharNav is used here only for its transform, turning the bad master to a yaw
                    // of 120 degrees.
                    navBadMaster.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("hit2", 0, -1f);
                }
                break;
            case eMovieStatus.scene8:
                nextTime = 4f;
                status = eMovieStatus.scene9;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1f, -6f);
                    targetAng = new Vector3(0, 0, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.YOUWON);
                }
                if (animBadMaster != null)
                {
                    animBadMaster.Play("idle", -1, 0f);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("lose", -1, 0f);
                }
                break;
            case eMovieStatus.scene9:
                nextTime = 4f;
                status = eMovieStatus.scene10;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1f, -5f);
                    targetAng = new Vector3(0, 0, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.YOUAREATERRIBLEREMNATNOW);
                }
                if (audEnemy != null)
                {
                    audEnemy.Play();
                }
                if (animBadMaster != null)
                {
                    animBadMaster.Play("laugh", -1, 0f);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("lose", -1, 0f);
                }
                break;
            case eMovieStatus.scene10:
                nextTime = 4f;
                status = eMovieStatus.scene11;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1f, -5f);
                    targetAng = new Vector3(0, -7, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.GRANDPA);
                }
                if (audMy != null)
                {
                    audMy.Play();
                }
                // Hides the bad master and shows the son at a fixed position with a yaw of 120.
                // Both objects were cached in Start, so toggling them works even while they are
                // inactive.
                if (goBadMaster != null)
                {
                    goBadMaster.SetActive(false);
                }
                if (goSon != null)
                {
                    goSon.SetActive(true);
                    goSon.transform.position = new Vector3(-1f, 0.05f, 0f);
                    goSon.transform.eulerAngles = new Vector3(0f, 120f, 0f);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("lose", -1, 0f);
                }
                break;
            // The camera target moves to the far side at a yaw of -150; updateCam eases there
            // rather than cutting.
            case eMovieStatus.scene11:
                nextTime = 4f;
                status = eMovieStatus.scene12;
                if (cam != null)
                {
                    targetPos = new Vector3(2f, 1f, 3f);
                    targetAng = new Vector3(0, -150, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.MYBABYYOUSHOULDNEVERGOTOHIM);
                }
                if(audMy != null)
                {
                    audMy.Play();
                }
                if(goBadMaster != null)
                {
                    goBadMaster.SetActive(false);
                }
                if (animDaddy != null)
                {
                    animDaddy.Play("lose", -1, 0f);
                }
                break;
            case eMovieStatus.scene12:
                nextTime = 4f;
                status = eMovieStatus.scene13;
                if (cam != null)
                {
                    // A cut: follow and target values jump together, so updateCam writes this pose
                    // on this frame and holds it until scene13.
                    followPos = targetPos = new Vector3(0f, 1.5f, -2f);
                    followAng = targetAng = new Vector3(0, -30, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.GRANDPA);
                }
                break;
            case eMovieStatus.scene13:
                nextTime = 4f;
                status = eMovieStatus.scene14;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 1.5f, -1f);
                    targetAng = new Vector3(0, -50, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.IDONOTKNOWWHYGRANDPAWOULDNOT);
                }
                break;
            // A target z of 100 sends the camera far ahead during this 5-second line. With the
            // easing above, it covers nearly all of that distance within a fraction of a second.
            case eMovieStatus.scene14:
                nextTime = 5f;
                status = eMovieStatus.scene15;
                if (cam != null)
                {
                    targetPos = new Vector3(0f, 0f, 100f);
                    targetAng = new Vector3(0, 0, 0f);
                }
                if (txtScript != null)
                {
                    txtScript.text = DfLangLib.getStr(DfLangLib.STR.AFEWYEARSLATERICAMTOHIM);
                }
                break;
            // Final step loads the entrance scene. Status moves to scene16 and a 1-second timer is
            // set, but scene16 has no case, so any later call would match nothing.
            case eMovieStatus.scene15:
                nextTime = 1f;
                status = eMovieStatus.scene16;
                SceneManager.LoadScene("entrance");
                break;
        }

        // Every case sets a positive delay, so nextTime stays 0 only for a status with no case.
        // The timer then stays in the past, and each later call runs the switch without effect.
        if (nextTime > 0)
        {
            timeNextScene = Time.time + nextTime;
        }
    }

    /// <summary>
    /// Skips the rest of the cutscene by loading the entrance scene directly.
    /// </summary>
    public void OnBtnMain()
    {
        SceneManager.LoadScene("entrance");
    }
}
