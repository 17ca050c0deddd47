/*
 * Supplies UI strings in the device's system language and falls back to English for any language a
 * method does not list. Start runs on each Text object that carries this component. It stores the
 * language in the shared static field, then picks a string by the GameObject's name and either
 * replaces the text or inserts the string before the text already set in the scene. Instance
 * getters read the shared field as it was last stored. Static getters refresh it themselves, so
 * they give the right language even before any Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
public class Language : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance. Until Start or a static getter assigns it, it holds the enum's
    /// default value, which matches no branch below, so instance getters called that early return
    /// the English string.
    /// </summary>
    static SystemLanguage sl;
    void Start()
    {
        // Assigning here also changes what every other instance's getters see, since the field is
        // static.
        sl = Application.systemLanguage;
        // Names are compared exactly and in order. A name that matches none of them leaves the
        // Text as it is, and the object is expected to carry a Text component.
        if (this.name == "GoldT")
        {
            // Adds a fixed multiplier after the word, so English gives "Gold X 6".
            GetComponent<Text>().text = GetGoldText() + " X 6";
        }
        else if (this.name == "ReBuyT")
        {
            GetComponent<Text>().text = GetReStoreText();
        }
        else if (this.name == "BuyT")
        {
            GetComponent<Text>().text = GetPurchaseText();
        }
        else if (this.name == "AllTipsT")
        {
            // Inserting at index 0 keeps the text the scene already put on this object and places
            // the phrase in front. For example, an existing " 10" becomes "Buy all tips in this
            // game 10".
            GetComponent<Text>().text = GetComponent<Text>().text.Insert(0, GetAllTips());
        }
        else if (this.name == "PJT")
        {
            // PJToGetCoins is static and reads the system language itself before choosing.
            GetComponent<Text>().text = PJToGetCoins();
        }
        else if (this.name == "WARNING")
        {
            // The same string the gold panel's explain text shows when an ad is ready.
            GetComponent<Text>().text = GetEachTipsText();
        }
        else if (this.name == "UnlockT")
        {
            // Prefixes like AllTipsT, so the scene's text becomes the end of the label.
            GetComponent<Text>().text = GetComponent<Text>().text.Insert(0, UnlockLevelText());
        }
        else if (this.name == "UnLockWarningT")
        {
            GetComponent<Text>().text = UnlockBeforeText();
        }
        else if (this.name == "EscapePJT")
        {
            GetComponent<Text>().text = EscapePJT();
        }
        else if (this.name == "GetText")
        {
            GetComponent<Text>().text = YouWillGet();
        }
        else if (this.name == "MovieTimeT")
        {
            GetComponent<Text>().text = GetMovieTimeT();
        }
        else if (this.name == "BuyLevelT")
        {
            // Also prefixes, so the text already in the scene follows the phrase.
            GetComponent<Text>().text = GetComponent<Text>().text.Insert(0, LevelTips());
        }
        else if (this.name == "ClearT")
        {
            GetComponent<Text>().text = ClearData();
        }
        else if (this.name == "PJHead")
        {
            GetComponent<Text>().text = PJHead();
        }
        else if (this.name == "PJYes")
        {
            GetComponent<Text>().text = Yes();
        }
        else if (this.name == "PJNo")
        {
            GetComponent<Text>().text = NO();
        }
    }
    /// <summary>
    /// Only the Chinese variants and Japanese get their own wording. Every other language, German,
    /// Korean, French and Russian included, gets the English question.
    /// </summary>
    public string PJHead()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseTraditional)
        {
            return "评价对开发者来说很重要，是否去评价?";
        }
        if (sl == SystemLanguage.Japanese)
        {
            return "評価は、それを評価するために、開発者にとって重要なのですか？";
        }
        return "Your feedback is important for me,to evaluate?";

    }
    /// <summary>
    /// Covers the same three cases as PJHead and NO, so the buttons match the language of the
    /// question above them.
    /// </summary>
    public string Yes()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseTraditional)
        {
            return "好的";
        }
        if (sl == SystemLanguage.Japanese)
        {
            return "良いです";
        }
        return "Yes";
    }
    /// <summary>
    /// Same branches as Yes; any language other than Chinese or Japanese gets "No".
    /// </summary>
    public string NO()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseTraditional)
        {
            return "暂时不需要";
        }
        if (sl == SystemLanguage.Japanese)
        {
            return "今じゃありません";
        }
        return "No";
    }

    /// <summary>
    /// Traditional Chinese has its own branch but returns the same characters as the Simplified
    /// branch. Apart from Japanese, every other language falls through to English.
    /// </summary>
    public string ClearData()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "清除数据";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "清除数据";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "データをクリア";
        }
        else
            return "Clear Data";
    }
    /// <summary>
    /// Simplified and generic Chinese share the first branch. Traditional Chinese, German, Korean,
    /// French, Japanese and Russian each have their own, and all others get English.
    /// </summary>
    public string LevelTips()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "购买当前关卡的所有提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買當前關卡的所有提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "All aktuelle Stand des Kauftipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "구매 팁의 모든 현재 수준";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Tout le niveau actuel des conseils d'achat";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "購入のヒントのすべての現在のレベル";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Текущий уровень советы покупки";
        }
        else
            return "Buy all tips in this level";
    }
    /// <summary>
    /// Simplified and generic Chinese are tested in separate branches that return identical
    /// strings. There is no Russian branch, so Russian falls through to English.
    /// </summary>
    public string GetMovieTimeT()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "电影时光";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "电影时光";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "電影時光";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Filmzeit";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "영화 시간";
        }
        else if (sl == SystemLanguage.French)
        {
            return "temps de film";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "映画の時間";
        }
        else
            return "Movie time";
    }
    /// <summary>
    /// Used for ReBuyT in Start. Unlike GetMovieTimeT, this chain has a Russian branch.
    /// </summary>
    public string GetReStoreText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "恢复购买";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "恢复购买";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "恢復購買";
        }
        else if (sl == SystemLanguage.German)
        {
            return "wiederherstellen";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "복원";
        }
        else if (sl == SystemLanguage.French)
        {
            return "restaurer";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "後で復元";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "ребай";
        }
        else
            return "Restore Purchase";
    }
    /// <summary>
    /// Used for BuyT in Start. It follows the same nine-branch order as GetReStoreText and ends in
    /// the English default.
    /// </summary>
    public string GetPurchaseText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "购买";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "购买";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kauf";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "구매";
        }
        else if (sl == SystemLanguage.French)
        {
            return "achat";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "購入";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "купить";
        }
        else
            return "Purchase";
    }
    /// <summary>
    /// All three Chinese branches return the same string. German, Korean, French, Japanese and
    /// Russian follow, with English last.
    /// </summary>
    public string GetCheckText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Ansicht";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "전망";
        }
        else if (sl == SystemLanguage.French)
        {
            return "vue";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビュー";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "вид";
        }
        else
            return "To View";
    }
    /// <summary>
    /// AllTipsT uses this as a prefix, so each string goes in front of the scene's existing text
    /// instead of replacing it.
    /// </summary>
    public string GetAllTips()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "购买所有关卡的提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買所有關卡的提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kauftipps für alle Ebenen der";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "모든 수준에 대한 팁을 구매";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Conseils d'achat pour tous les niveaux";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "のすべてのレベルのためのヒントを購入";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Покупка Советы для всех уровней";
        }
        else
            return "Buy all tips in this game";
    }
    /// <summary>
    /// Each language is tested in its own branch and the first match returns, so the order of the
    /// checks does not change the result.
    /// </summary>
    public string GetNowTips()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "当前提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "当前提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "當前場景提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die aktuelle Szene-Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "현재 장면 팁";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Les Conseils de la scène en cours";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "現在のシーンのヒント";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Текущие советы сцены";
        }
        else
            return "Tips of the current scene";
    }
    /// <summary>
    /// Simplified and generic Chinese return the same string from separate branches. Traditional
    /// Chinese uses its own characters.
    /// </summary>
    public string GetFreeTipsText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "免费提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "免费提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "免費提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kostenlose Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "무료 팁";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Conseils gratuits";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "無料のヒント";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Бесплатные советы";
        }
        else
            return "Free Tips";
    }
    /// <summary>
    /// Same layout as GetFreeTipsText, with a Russian branch before the English default.
    /// </summary>
    public string GetGiveEvaText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "去评价";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "去评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "去評價";
        }
        else if (sl == SystemLanguage.German)
        {
            return "bewerten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "평가하기";
        }
        else if (sl == SystemLanguage.French)
        {
            return "pour évaluer";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "評価する";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "оценивать";
        }
        else
            return "To evaluate";
    }
    /// <summary>
    /// Simplified and generic Chinese share one combined condition here, unlike the split checks in
    /// GetGiveEvaText.
    /// </summary>
    public string GetPJT()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "给五星好评看免费提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "給五星好評看免費提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Fünf-Sterne-Lob ,Siehe kostenlose Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "다섯 성급 칭찬 , 무료 도움말을 참조";
        }
        else if (sl == SystemLanguage.French)
        {
            return "éloges Cinq étoiles , Voir conseils gratuits";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "五つ星の賞賛,無料のヒントを参照してください。";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Пятизвездочный похвалы，Смотрите бесплатные советы";
        }
        else
            return "Please give us a five-star rating to get the free tips";
    }
    /// <summary>
    /// GoldT uses this in Start before adding its " X 6" suffix. The German branch and the English
    /// fallback return the same word.
    /// </summary>
    public string GetGoldText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "金币";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "金币";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "金幣";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Gold";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "금";
        }
        else if (sl == SystemLanguage.French)
        {
            return "or";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "貨幣";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "богатство";
        }
        else
            return "Gold";
    }
    /// <summary>
    /// Being static, it stores Application.systemLanguage in the shared field before comparing.
    /// That also updates the value later instance getters read. There is no Russian branch, so
    /// Russian gets English.
    /// </summary>
    public static string PJToGetCoins()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "给五星好评送5金币";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "給五星好評送5金幣";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Um das Fünf-Sterne-Lob zu senden 5 Goldmünzen";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "5 금화를 보내 5 성급 칭찬에";
        }
        else if (sl == SystemLanguage.French)
        {
            return "À la louange cinq étoiles pour envoyer 5 pièces d'or";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "5つの金のコインを送るために5つ星の賞賛に";
        }
        else
            return "To the five-star praise you will get 5 gold coins";
    }
    /// <summary>
    /// Start calls this for WARNING, and GetCreateGold calls it for the explain text when an ad is
    /// ready. Refreshing sl first keeps the language right even when no Language component has
    /// started.
    /// </summary>
    public static string GetEachTipsText()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "五个金币可以解锁一页提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "五個金幣可以解鎖一頁提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die Freischaltung jeder Seite erfordert 5 Goldmünzen";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "각 페이지의 잠금을 해제하려면 5 개의 금화가 필요합니다.";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Débloquer chaque page nécessite 5 pièces d'or";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "各ページのロックを解除するには5個の金貨が必要です";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "5 золото отпереть один подсказка";
        }
        else
            return "Each tips can be unlocked with 5 gold coins";
    }
    /// <summary>
    /// Only the Chinese variants and Japanese have their own wording; every other language gets
    /// English.
    /// </summary>
    public static string PJToIfYouLike()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "如果您喜欢我们的游戏，可以点击此处去评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "如果您喜歡我們的遊戲，可以點擊此處去評價";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "あなたは私たちのゲームが好きなら、あなたは評価するにはこちらをクリックすることができます";
        }
        else
            return "Click here to evaluate if you like this game";
    }

    /// <summary>
    /// Static like the other ad-panel strings, since GetCreateGold calls it without an instance. It
    /// is read once, when the panel is first built.
    /// </summary>
    public static string GetVedioRewardText()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "看视频可获得奖励";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "看視頻可獲得獎勵";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Sehen Sie sich das Video Anreize";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "비디오 가능한 인센티브를보기";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Regardez les incitations disponibles vidéo";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオ可能なインセンティブを見ます";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Смотрите видео доступные стимулы";
        }
        else
            return "Watch the video to get rewards";
    }

    /// <summary>
    /// Text for the second video button. There is no Russian branch, so Russian devices get
    /// English.
    /// </summary>
    public static string GetVedioRewardText3()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "看视频并下载游戏获得双倍奖励";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "看視頻並下載遊戲獲得雙倍獎勵";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Sehen Sie das Video und laden Sie das Spiel eine doppelte Belohnung zu erhalten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "동영상보기 및 이중 보상을 얻을 수있는 게임을 다운로드";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Regardez la vidéo et télécharger le jeu pour obtenir une double récompense";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオを見ると二重の報酬を得るためにゲームをダウンロード";
        }
        else
            return "Watch the video and download the game to get double reward";
    }

    /// <summary>
    /// UpdateExplainText picks this when UnityAD.adReady is false. That check runs each time
    /// ShowUnityADPanel opens the panel.
    /// </summary>
    public static string ADNotReady()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "广告尚未准备好，请稍等片刻";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "廣告尚未準備好，請稍等片刻";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Werbung ist noch nicht bereit, bitte warten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "광고는 아직 준비가되지 않았 기다려주십시오";
        }
        else if (sl == SystemLanguage.French)
        {
            return "La publicité est pas encore prêt, s'il vous plaît attendre";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "広告はまだ準備ができていない、しばらくお待ちください";
        }
        else
            return "Advertisement is not ready,please wait for a while";
    }

    /// <summary>
    /// An instance method, so it relies on sl having been set by a Start or a static getter. It has
    /// no Russian branch.
    /// </summary>
    public string TimesOut()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "觀看視頻廣告的次數已經用完了。";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "동영상 시청 횟수가 다되었습니다.";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオADの視聴回数がなくなった。";
        }
        else
            return "The number of times of watching video AD has been run out.";
    }
    /// <summary>
    /// Placed in front of the existing UnlockT text. Only Chinese, German and Japanese have their
    /// own wording.
    /// </summary>
    public string UnlockLevelText()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "提前解锁";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "提前解鎖";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Schalte Voraus";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "アンロック";
        }
        else
        return "Unlock";
    }

    /// <summary>
    /// Used by UnLockWarningT in Start and replaces the whole text. Any language other than Chinese
    /// or Japanese gets English.
    /// </summary>
    public string UnlockBeforeText()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "请先完成上一关内容";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "請先完成上一關內容";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "先の完成で関内容";
        }
        else
            return "Please finish the previous level";
    }
    /// <summary>
    /// Replaces the EscapePJT object's text in Start; only Chinese and Japanese have their own
    /// wording.
    /// </summary>
    public string EscapePJT()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "感谢您下载我的游戏，您可以点击下方的按钮进行评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "感謝您下載我的遊戲，您可以點擊下方的按鈕進行評價";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "私のゲームをダウンロードいただきありがとうございます、あなたは評価するために、下のボタンをクリックすることができます";
        }
        else
            return "Thank you for downloading my game, you can click on the button below to evaluate";
    }
    /// <summary>
    /// Used by GetText in Start and replaces the whole text. The Simplified Chinese, Japanese and
    /// English strings end in a colon, but the Traditional one does not.
    /// </summary>
    public string YouWillGet()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "您将获得：";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "您將獲得";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "報酬：";
        }
        else
            return "You will get:";
    }
}
