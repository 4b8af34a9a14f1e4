/*
 * Runs the title screen. On start it sets the frame rate and music, shows or hides panels, sets
 * the background color, fills the localized labels and info text, and picks the monster to show.
 * Each frame it spins the world and pulses the tap-to-start text, and it forwards per-second ticks
 * to the monster. The public methods are button handlers: they open or close the credit panel,
 * load other scenes, open store pages or toggle the language. Text is only written by UpdateLabels
 * and UpdateInfo, so a language switch must call both to show up.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Assertions;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleManager : SceneManagerBase
{

    public GameObject FOOTER;
    public GameObject DEBUG_PANEL;
    public GameObject CREDIT_PANEL;
    public Text TEXT_INFO;
    public Camera CAMERA;
    public Text TEXT_TAP_TO_START;
    public Text TEXT_GAMES_BTN_LABEL;
    public Text TEXT_COLOR_BTN_LABEL;
    public Text TEXT_LANGUAGE_BTN_LABEL;
    public Text TEXT_CREDIT_BTN_LABEL;
    public Text TEXT_REVIEW_BTN_LABEL;
    public Text TEXT_CREDIT;
    public GameObject WORLD;
    public Monster MONSTER;

    /// <summary>
    /// Y rotation of WORLD in degrees, advanced in SubUpdate and wrapped below 360; it also sets
    /// the blink phase of the tap text.
    /// </summary>
    private float mWorldDegree;


    protected override void SubStart()
    {
        base.SubStart();

        mWorldDegree = 0;
        Application.targetFrameRate = 30;
        AudioManager.Instance.PlayBgm(SoundId.ID.BGM_TITLE);

        //デバッグパネル
        if (Global.Instance.IsDebug())
        {
            DEBUG_PANEL.SetActive(true);
        }

        //フッター
        if (Global.Instance.GetSaveData().mTapNum <= 0)//初起動時はナシ
        {
            // A tap count of zero or less means nothing has been tapped yet, so the footer stays
            // hidden on a fresh save.
            FOOTER.SetActive(false);
        }

        //情報
        UpdateInfo();

        //リソース作成
        CAMERA.backgroundColor = Global.Instance.GetBoardColor();
            
        //文字
        UpdateLabels();

        //モンスター
        if (Global.Instance.GetSaveData().GetMonsterId() != MonsterId.ID.ZERO)
        {
            // MonsterId ZERO counts as no saved monster, so the title falls back to SLIME.
            MONSTER.ChangeMonster(Global.Instance.GetSaveData().GetMonsterId(), false);
        }
        else
        {
            MONSTER.ChangeMonster(MonsterId.ID.SLIME, false);
        }
        // Keeps the monster in place on the title, though UpdateMonster still runs every frame.
        MONSTER.SetDontMoveFlg(true);

        //幕開け
        OpenCurtain();
    }

    protected override void SubUpdate(float deltaTime)
    {
        base.SubUpdate(deltaTime);

        MONSTER.UpdateMonster(deltaTime);

        //世界を回す
        mWorldDegree += deltaTime * 30f;
        // At 30 degrees per second a full turn takes 12 s; subtracting 360 instead of zeroing
        // keeps the overshoot, e.g. 359.5 plus 1.0 becomes 0.5.
        if (mWorldDegree > 360)
        {
            mWorldDegree -= 360;
        }
        WORLD.transform.localRotation = Quaternion.Euler(0, mWorldDegree, 0);

        //タップ
        Color c = TEXT_TAP_TO_START.color;
        // Alpha is |sin(4θ)|, which repeats every 180 degrees of 4θ, i.e. every 45 degrees of
        // world turn or 1.5 s, so the text fades out and in 8 times per world turn.
        c.a = Mathf.Abs(Mathf.Sin((mWorldDegree * 4) * Mathf.Deg2Rad));
        TEXT_TAP_TO_START.color = c;
    }

    protected override void SubUpdateBySec()
    {
        base.SubUpdateBySec();

        MONSTER.UpdateMonsterBySec();
    }

    protected override void SubOnPauseAction()
    {
        base.SubOnPauseAction();
    }

    protected override void SubOnResumeAction()
    {
        base.SubOnResumeAction();
    }

    protected override void SubBackKeyAction()
    {
        base.SubBackKeyAction();

        //終了
        Application.Quit();
    }

    //クレジットPanelを開く
    public void OpenCreditPanel()
    {
        CREDIT_PANEL.SetActive(true);
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_POPUP_OPEN);
    }

    //クレジットPanelを閉じる
    public void CloseCreditPanel()
    {
        CREDIT_PANEL.SetActive(false);
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_BUTTON);
    }

    //ゲーム開始
    public void GoBreedingScene()
    {
        //開始
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_START_GAME);
        SceneManager.LoadScene("Breeding");
    }

    //他のゲーム
    public void GoMoreGames()
    {
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_BUTTON);
        Application.OpenURL("https://play.google.com/store/apps/details?id=jp.sollalia.brabeza.app.minutefrontier");
    }

    //色変更
    public void GoColorEditScene()
    {
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_BUTTON);
        SceneManager.LoadScene("ColorEdit");
    }

    //DebugScene
    public void GoDebugScene()
    {
        // Unlike the other navigation buttons, this plays no sound before loading.
        SceneManager.LoadScene("Debug");
    }

    //Language切り替え
    public void SwichLanguage()
    {
        // Only flips the flag; the on-screen text keeps its old language until the two rebuild
        // calls below run.
        Global.Instance.SetEnglishFlg(!Global.Instance.IsEnglish());

        UpdateLabels();
        UpdateInfo();

        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_BUTTON);
        // Replays the curtain opening after relabelling, as SubStart does after its setup.
        OpenCurtain();
    }

    //Review
    public void GoReview()
    {
        AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_BUTTON);
        Application.OpenURL("https://play.google.com/store/apps/details?id=jp.sollalia.brabeza.app.voxelmonster");
    }

    /// <summary>
    /// Sets every button label and the whole credit text from the current language flag; called
    /// from SubStart and SwichLanguage.
    /// </summary>
    private void UpdateLabels()
    {
        bool isEng = Global.Instance.IsEnglish();
        TEXT_GAMES_BTN_LABEL.text = isEng ? "rallatia's game" : "作者の他のゲーム";
        TEXT_COLOR_BTN_LABEL.text = isEng ? "Color" : "色変更";
        TEXT_LANGUAGE_BTN_LABEL.text = isEng ? "Lang" : "言語切替";
        TEXT_CREDIT_BTN_LABEL.text = isEng ? "Credit" : "クレジット";
        TEXT_REVIEW_BTN_LABEL.text = isEng ? "Review" : "レビューしたげる";
        if (isEng)
        {
            TEXT_CREDIT.text =
"Credit\r\n\r\n" +
"BGM : kirino\r\n" +
"www.kirino-music.example/\r\n\r\n" +
"SE,BGM : hoshizora\r\n" +
"hoshizora.sounds.example/\r\n\r\n" +
"SE,BGM : tsukimi\r\n" +
"tsukimi-sound.example/\r\n\r\n" +
"Background : aoiroya\r\n" +
"aoiroya.example/\r\n\r\n" +
"Development：rallatia\r\n" +
"twitter.com/rallatia\r\n";
        }
        else
        {
            TEXT_CREDIT.text =
"クレジット\r\n\r\n" +
"BGM：キリノ様\r\n" +
"www.kirino-music.example/\r\n\r\n" +
"効果音、BGM：星空堂様\r\n" +
"hoshizora.sounds.example/\r\n\r\n" +
"効果音、BGM：つきみ様\r\n" +
"tsukimi-sound.example/\r\n\r\n" +
"背景画像：青色屋様\r\n" +
"aoiroya.example/\r\n\r\n" +
"開発：rallatia（もいちちち）\r\n" +
"twitter.com/rallatia\r\n";

        }
    }

    private void UpdateInfo()
    {
        //セーブデータ
        int playTime = Global.Instance.GetSaveData().mPlayTime;

        bool isEng = Global.Instance.IsEnglish();
        if (isEng)
        {
            // The collection ratio for GroupId ZERO uses the "P" format, so a ratio of 0.25 shows
            // as a percentage of about 25, spelled per the current culture.
            TEXT_INFO.text =
"\r\nVoxel Monster (Ver" + "1.0.3" + ")" +
"\r\n\r\n" +
"Play time\t" + CreateTimeStr(playTime, isEng) +
"\r\n" +
"Tap num\t" + Global.Instance.GetSaveData().mTapNum +
"\r\n" +
"Database\t" + DatabaseMaster.CalcDatabaseRatio(Global.Instance.GetSaveData(), GroupId.ID.ZERO).ToString("P") +
"\r\n";
        }
        else
        {
            TEXT_INFO.text =
"\r\nボクセルモンスター Ver" + "1.0.3" +
"\r\n\r\n" +
"　プレー時間：" + CreateTimeStr(playTime, isEng) +
"\r\n" +
"　タップ回数：" + Global.Instance.GetSaveData().mTapNum +
"\r\n" +
"　図鑑収集率：" + DatabaseMaster.CalcDatabaseRatio(Global.Instance.GetSaveData(), GroupId.ID.ZERO).ToString("P") +
"\r\n";
        }
    }

    //総秒数をプレー時間の文字列にして返却
    private string CreateTimeStr(int totalSec, bool eng)
    {
        //秒のみ
        if (60 > totalSec)
        {
            // Under a minute only seconds are shown, e.g. 45 gives "45sec" or "45秒".
            return eng ? totalSec + "sec" : totalSec + "秒";
        }

        // Splits the total into whole days, hours and minutes and drops leftover seconds, e.g.
        // 90061 gives day 1, hour 3661/3600 = 1, min 61/60 = 1, so "1day1h1m".
        int day = totalSec / 86400;
        int hour = totalSec % 86400 / 3600;
        int min = totalSec % 3600 / 60;

        // Zero parts are skipped, so 3600 gives "1h"; because totalSec is at least 60 here, at
        // least one part is positive and the result is never empty.
        string ret = string.Empty;

        //日
        if (eng)
        {
            if (0 < day)
            {
                ret += day + "day";
            }
            if (0 < hour)
            {
                ret += hour + "h";
            }
            if (0 < min)
            {
                ret += min + "m";
            }
        }
        else
        {
            if (0 < day)
            {
                ret += day + "日";
            }
            if (0 < hour)
            {
                ret += hour + "時間";
            }
            if (0 < min)
            {
                ret += min + "分";
            }
        }

        return ret;
    }
}
