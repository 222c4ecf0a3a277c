/*
 * The loading mask shown between stages.
 */
public class LoadingView : UIWindow
{
}
