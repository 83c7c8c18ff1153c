/// <summary>
/// Adds no members to OneSignal; the attribute marks any use obsolete.
/// </summary>
[System.Obsolete("GameThive is now called OneSignal. Please rename places where you use GameThrive to OneSignal including your AndroidManifest.xml if your app is for Android.")]
public class GameThrive : OneSignal {}
