// Stand-in for the OneSignal push SDK's main class: the game's GameThrive alias derives from it and
// calls none of its members, so it has none here.
public class OneSignal
{
}
