/*
 * Gathers the menu scene's animators, holders, popups, thumbnails, buttons and texts as public
 * fields that other scripts read and drive. The references are set on the scene object; Awake
 * itself reads facebookLikeButton, so that field must be assigned before it runs.
 * AssetBundleManager, GlobalVariables.VideoRewarded and LevelSelectManager reach these fields
 * through the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The menu scene's references that LevelSelectManager reads: animators, holders, menus, popups,
/// thumbnails, buttons and every text. Awake publishes this instance through Instance.
/// </summary>
public class LevelSelectControler : MonoBehaviour
{
    /// <summary>
    /// Stays null until Awake runs; if several instances wake, the last Awake wins.
    /// </summary>
    public static LevelSelectControler Instance;

    /// <summary>
    /// Header attributes only group fields in the inspector and have no effect at run time.
    /// </summary>
    [Header("Animators")]
    public Animator splashAnimator;
    public Animator worldLevelAnimator;
    public Animator mainMenuBackground;
    public Animator backButtonWorldsLevelsAnimator;
    public Animator toggleSoundAnimator;
    public Animator toggleMusicAnimator;
    public Animator toggleNotificationsAnimator;

    [Header("Holders")]
    public GameObject worldsScrollRectHolder;
    /// <summary>
    /// Holds one LevelsHolder per world, each inactive at start.
    /// </summary>
    public GameObject levelsScrollRectsHolder;
    /// <summary>
    /// AssetBundleManager turns this off when a download fails, so taps reach the menu again.
    /// </summary>
    public GameObject clickBlocker;
    /// <summary>
    /// Carries the LoadingControler and its per-type gameplay icons.
    /// </summary>
    public GameObject loadingHolder;
    public GameObject plusCoinsHolder;
    public GameObject facebookLikeButton;
    public GameObject languageButtonsHolder;
    public GameObject startCrossPromotionHolder;
    public GameObject crossPromotionPanel;
    public GameObject coinsPack2Holder;
    public GameObject coinsPack3Holder;
    public GameObject coinsPack2PlusRemoveAdsHolder;
    public GameObject coinsPack3PlusRemoveAdsHolder;

    [Header("Menus and popups")]
    public MenuManager menuManager;
    public GameObject levelSelectMenu;
    public GameObject shopPopup;
    public GameObject watchVideoPopup;
    public GameObject ratePopup;
    public GameObject pleaseUpdateGamePopup;
    public GameObject downloadingPopup;
    public GameObject noInternetPopup;

    [Header("Thumbnails")]
    public Sprite[] ListaThumbnailovaZaSvetoveIChaptere;   //one a world
    public Sprite[] ListaThumbnailovaZaLokacije;           //one a location

    [Header("Buttons")]
    public Button currentScrollForwardButton;
    public Button currentScrollBackwardButton;
    public Button startButton;
    public Button removeAdsButton;
    /// <summary>
    /// Element 0 is the first star.
    /// </summary>
    public Image[] rateStarImagesFrom1to5;

    [Header("Coins and shop")]
    public TextMeshProUGUI coinsNumber;
    public TextMeshProUGUI plusCoinsNumberText;
    public TextMeshProUGUI coins600PriceText;
    public TextMeshProUGUI coins1500PriceText;
    public TextMeshProUGUI coins2500PriceText;
    public TextMeshProUGUI coins1500RAPriceText;
    public TextMeshProUGUI coins2500RAPriceText;
    public TextMeshProUGUI removeAdsPriceText;
    public TextMeshProUGUI coins600AmountText;
    public TextMeshProUGUI coins1500AmountText;
    public TextMeshProUGUI coins2500AmountText;
    public TextMeshProUGUI coins1500RAAmountText;
    public TextMeshProUGUI coins2500RAAmountText;

    [Header("Labels")]
    public TextMeshProUGUI hiddenObjectsMainText;
    public TextMeshProUGUI nameOfTheApplicationText;
    public TextMeshProUGUI startCrossPromotionHeaderText;
    public TextMeshProUGUI selectYourLanguageText;
    public TextMeshProUGUI notificationsOnText;
    public TextMeshProUGUI notificationsOffText;
    public TextMeshProUGUI resetAllTutorialsButtonText;
    public TextMeshProUGUI areYouReadyForOurNewGamesText;
    public TextMeshProUGUI crosspromotionCharacterYesButtonText;
    public TextMeshProUGUI crosspromotionCharacterNoButtonText;
    public TextMeshProUGUI rateTakeMomentToReviewText;
    public TextMeshProUGUI rateButtonText;
    public TextMeshProUGUI rateLaterButtonText;
    public TextMeshProUGUI pleaseTurnOnInternetConnectionText;
    public TextMeshProUGUI noInternetConnectionOkText;
    public TextMeshProUGUI downloadingContentForNewWorldText;
    public TextMeshProUGUI watchVideoToGetMoreCoinsText;
    public TextMeshProUGUI watchVideoNoText;
    public TextMeshProUGUI watchVideoYesText;
    public TextMeshProUGUI videoNotAvailableText;
    public TextMeshProUGUI videoNotAvailableOkText;
    public TextMeshProUGUI restorInappsButtonText;
    public TextMeshProUGUI watchVideoShopButtonText;
    public TextMeshProUGUI shopPopupShopText;
    public TextMeshProUGUI coins600BuyText;
    public TextMeshProUGUI coins1500BuyText;
    public TextMeshProUGUI coins2500BuyText;
    public TextMeshProUGUI coins1500BuyRemoveAdsText;
    public TextMeshProUGUI coins2500BuyRemoveAdsText;
    public TextMeshProUGUI removeAdsBuyText;
    public TextMeshProUGUI pleaseUpdateGameText;
    public TextMeshProUGUI pleaseUpdateGameYesButtnText;
    public TextMeshProUGUI dailyRewardHeaderText;

    void Awake()
    {
        // Set before the like check, so other scripts can find this instance even while Awake is
        // still running.
        Instance = this;

        // The like reward is given once; after it the button stays hidden.
        if (PlayerPrefs.GetInt("AlreadyLiked") == 7)
        {
            facebookLikeButton.SetActive(false);
        }
    }
}
