/*
 * Plays every sound effect through one shared AudioSource. Each XxxSound method assigns its own
 * clip to voiceSource and calls Play, and StopGameMusic stops that source. The source holds one
 * clip at a time, so starting any sound cuts off the one already playing. For example,
 * teacherScript.ImageChange10 starts TeacherHittingSound, and one second later TeacherDeleteSound
 * replaces it on the same source. Callers in other files hold a serialized reference to this
 * component rather than their own source.
 */
using UnityEngine;

public class SEManager : MonoBehaviour
{
    /// <summary>
    /// The clips are public fields set in the Inspector, and each one is used by exactly one method
    /// below.
    /// </summary>
    public AudioClip Titlese;   //タイトルコール
    public AudioClip movese;    //移動
    public AudioClip itemgetse; //アイテム取得
    public AudioClip doorse;    //ドア開く
    public AudioClip setse;     //アイテムセット音
    public AudioClip readyse;   //準備音
    public AudioClip hitse;     //試験管衝突音
    public AudioClip completese; //カウントダウン音
    public AudioClip pense;     //ペン音
    public AudioClip footsteps; //ステージ「運動場」で落書きをしているときの足音
    public AudioClip eat;       //食べる音
    public AudioClip trap;      //輪ゴム飛ぶ音（罠）リズムよく
    public AudioClip slip;      //滑る音
    /// <summary>
    /// ToiretOpenSE and ToiretCloseSE are separate from ToiletDoorOpenSE and ToiletDoorCloseSE
    /// below: ToiretDoorOpenSound and ToiretDoorCloseSound use the first pair, and
    /// ToiletDoorOpenSound and ToiletDoorCloseSound use the second.
    /// </summary>
    public AudioClip ToiretOpenSE;
    public AudioClip ToiretCloseSE;
    public AudioClip PaperSE;
    public AudioClip EmptySE;
    public AudioClip UnderkokubanTrapSE;    //教室
    public AudioClip BrokenWindowSE;    //教室
    public AudioClip ThrowClassSE;      //教室
    public AudioClip BreakWallSE;       //廊下
    public AudioClip FlyingBoySE;   //廊下
    public AudioClip FlyingBananaSE;//廊下
    public AudioClip BananaHitSE;   //廊下
    public AudioClip ToiletDoorOpenSE;  //廊下
    public AudioClip ToiletDoorCloseSE; //廊下
    public AudioClip BlowawaySE;    //トイレ
    public AudioClip mopHeadSE;     //トイレ
    public AudioClip TeacherDeleteSE;   //職員室
    public AudioClip TeacherHittingSE;  //職員室
    public AudioClip ButtonSE;          //スタートボタンなど

    /// <summary>
    /// Must be assigned in the Inspector, because every method here dereferences it.
    /// </summary>
    public AudioSource voiceSource;//ロード

    //ボタンを押す音
    public void ButtonSound()
    {
        // Assigning the clip first is what selects the sound; Play then starts the source from the
        // beginning of that clip.
        this.voiceSource.clip = ButtonSE;
        this.voiceSource.Play();
    }

    //スリッパで先生を叩く音
    public void TeacherHittingSound()
    {
        this.voiceSource.clip = TeacherHittingSE;
        this.voiceSource.Play();
    }

    //絵から先生が消える音
    public void TeacherDeleteSound()
    {
        this.voiceSource.clip = TeacherDeleteSE;
        this.voiceSource.Play();
    }

    //モップを横に振る音
    public void mopHeadSound()
    {
        this.voiceSource.clip = mopHeadSE;
        this.voiceSource.Play();
    }

    //風が吹く音
    public void BlowawaySound()
    {
        this.voiceSource.clip = BlowawaySE;
        this.voiceSource.Play();
    }

    //廊下のドアが閉まる音
    public void ToiletDoorCloseSound()
    {
        this.voiceSource.clip = ToiletDoorCloseSE;
        this.voiceSource.Play();
    }

    //廊下のドアが開く音
    public void ToiletDoorOpenSound()
    {
        this.voiceSource.clip = ToiletDoorOpenSE;
        this.voiceSource.Play();
    }

    //バナナがあたる音
    public void BananaHitSound()
    {
        this.voiceSource.clip = BananaHitSE;
        this.voiceSource.Play();
    }

    //バナナが飛んでいく音
    public void FlyingBananaSound()
    {
        this.voiceSource.clip = FlyingBananaSE;
        this.voiceSource.Play();
    }

    //子供が飛んでいく時の音
    public void FlyingBoySound()
    {
        // Called from RunningBoyScript.jetboy when the boy switches to flying.
        this.voiceSource.clip = FlyingBoySE;
        this.voiceSource.Play();
    }

    //壁が割れる音
    public void BreakWallSound()
    {
        this.voiceSource.clip = BreakWallSE;
        this.voiceSource.Play();
    }

    //教室で輪ゴムが飛んでいく音
    public void ThrowClassSound()
    {
        this.voiceSource.clip = ThrowClassSE;
        this.voiceSource.Play();
    }

    //黒板が割れる音
    public void BrokenWindowSound()
    {
        this.voiceSource.clip = BrokenWindowSE;
        this.voiceSource.Play();
    }

    //黒板消しが落ちてくる音
    public void UnderkokubanSound()
    {
        this.voiceSource.clip = UnderkokubanTrapSE;
        this.voiceSource.Play();
    }

    //トイレットペーパーがなくなる音
    public void PaperEmptySound()
    {
        this.voiceSource.clip = EmptySE;
        this.voiceSource.Play();
    }

    //トイレットペーパー取得音
    public void ToiretPaperSound()
    {
        this.voiceSource.clip = PaperSE;
        this.voiceSource.Play();
    }

    //トイレのドア閉める感じ
    public void ToiretDoorCloseSound()
    {
        this.voiceSource.clip = ToiretCloseSE;
        this.voiceSource.Play();
    }
    
    //トイレのドア開ける感じ
    public void ToiretDoorOpenSound()
    {
        this.voiceSource.clip = ToiretOpenSE;
        this.voiceSource.Play();
    }

    //滑る音
    public void slipSound()
    {
        // Called by runningCounterScript one second after the second counter hit, just before the
        // boy and his foot are hidden.
        this.voiceSource.clip = slip;
        this.voiceSource.Play();
    }

    //輪ゴムが飛ぶ音
    public void trapSound()
    {
        this.voiceSource.clip = trap;
        this.voiceSource.Play();
    }

    //食べる音
    public void eatSound()
    {
        // Called from RunningBoyScript.StopBoy after it sets the "eatBanana" Animator flag.
        this.voiceSource.clip = eat;
        this.voiceSource.Play();
    }

    //ステージ「運動場」で落書きをしているときの足音
    public void footstepsSound()
    {
        this.voiceSource.clip = footsteps;
        this.voiceSource.Play();
    }

    //鉛筆音
    public void penSound()
    {
        this.voiceSource.clip = pense;
        this.voiceSource.Play();
    }

    //クリアしたときにカウントダウンを知らせる
    public void completeSound()
    {
        this.voiceSource.clip = completese;
        this.voiceSource.Play();
    }

    //試験管が当たる音
    public void hitSound()
    {
        this.voiceSource.clip = hitse;
        this.voiceSource.Play();
    }

    //試験管が準備できるときに鳴る音
    public void readySound()
    {
        this.voiceSource.clip = readyse;
        this.voiceSource.Play();
    }

    //試験管をセットするとき
    public void setSound()
    {
        this.voiceSource.clip = setse;
        this.voiceSource.Play();
    }

    //出口の扉が開くときの音
    public void doorSound()
    {
        this.voiceSource.clip = doorse;
        this.voiceSource.Play();
    }

    //アイテムを取得したとき
    public void itemgetSound()
    {
        this.voiceSource.clip = itemgetse;
        this.voiceSource.Play();
    }

    //移動に合わせる
    public void moveSound()
    {
        this.voiceSource.clip = movese;
        this.voiceSource.Play();
    }

    //タイトルコール
    public void TitlecallSound()
    {
        // Played by Switch.YesMethod as area3 is shown.
        this.voiceSource.clip = Titlese;
        this.voiceSource.Play();
    }

    //タイトルに戻るときモーションを途中で止める
    public void StopGameMusic()
    {
        // Stop halts whatever clip is on voiceSource, but the clip stays assigned, so a bare Play
        // afterwards would replay it.
        voiceSource.Stop();
    }
}
