// Stands in for the Game Center plug-in's ISN_Result: whether a call succeeded.
public class ISN_Result
{
	public bool IsSucceeded;

	public ISN_Result(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
