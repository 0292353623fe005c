/// <summary>
/// Declares a tutorial task that adds no members to TutorialTask.
/// </summary>
public class ContinueTask : TutorialTask
{}
