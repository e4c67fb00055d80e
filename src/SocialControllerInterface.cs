/// <summary>
/// What SocialControllerPro calls back on the object that set itself as its receiver.
/// </summary>
public interface SocialControllerInterface
{
	void authorizationFailed();
	void postSuccess();
	void postCanceled();
	void postFailed();
}
