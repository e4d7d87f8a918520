using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The parts of a world card ("World" + n under the world carousel) that the menu fills.
/// </summary>
public class WorldInterface : MonoBehaviour
{
    public Image unlockedThumbnailHolder;
    public Image lockedThumbnailHolder;
    public Transform gameplayIconsHolder;       //one icon a game type, each with a "CoverImage" child
    public GameObject unlockedElementsHolder;
    public GameObject lockedElementsHolder;
    public TextMeshProUGUI worldUnlockedHeaderText;
    public TextMeshProUGUI worldLockedHeaderText;
    public TextMeshProUGUI worldNumberText;
    public TextMeshProUGUI collectedStarsNumberText;
    public TextMeshProUGUI totalStarsNumberForThisWorld;
    public TextMeshProUGUI totalStarsCollected;
    public TextMeshProUGUI collectedStarsRequiredStars;
}
