/// <summary>
/// The promoted games on the cross-promotion panel; names are written as on the start menu.
/// </summary>
public class ExitCrossPromotion : StartCrossPromotion
{
}
