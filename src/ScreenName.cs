/// <summary>
/// The screens, in the order of UserInterface.screens.
/// </summary>
public enum ScreenName {
	Titlescreen, Garage, Game
}
