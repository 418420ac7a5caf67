/*
 * Contract for an API result: implementers expose their Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	using Com.Google.Android.Gms.Common.Api;

	public interface Result
    {
		Status getStatus();
	}
}
