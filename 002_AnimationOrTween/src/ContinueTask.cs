public class ContinueTask : TutorialTask
{}
