using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The parts of a level card ("LevelsHolder" + n + "/Holder/Level" + m) that the menu fills.
/// </summary>
public class LevelInterface : MonoBehaviour
{
    public Image unlockedThumbnailHolder;
    public Image lockedThumbnailHolder;
    public Transform gameplayIconHolder;        //child 0 holds the icon whose child 0 animates
    public GameObject unlockedHolder;
    public GameObject lockedHolder;
    public GameObject levelRequirementsHolder;
    public GameObject playButtonGameObject;
    public GameObject pointsToNextStarHolder;
    public GameObject starsObjectsHolder;
    /// <summary>
    /// Star fills for stars one to five; the menu builder starts them at fillAmount 0.
    /// </summary>
    public Image star1FillImage;
    public Image star2FillImage;
    public Image star3FillImage;
    public Image star4FillImage;
    public Image star5FillImage;
    /// <summary>
    /// Names containing "Header" are tagged UpperCase by the menu builder.
    /// </summary>
    public TextMeshProUGUI levelUnlockedHeaderText;
    public TextMeshProUGUI levelLockedHeaderText;
    public TextMeshProUGUI remainingPointsToNextStarText;
    public TextMeshProUGUI remainingPointsToNextStarNumberText;
    public TextMeshProUGUI youNeed3StarsText;
}
