/// <summary>
/// Base screen; its overridable method opens the framework's character selection screen.
/// </summary>
public class BattleModePlayerUnlockScreen : UFEScreen
{
	public virtual void GoToCharacterSelectionScreen()
	{
		UFE.StartCharacterSelectionScreen();
	}
}
