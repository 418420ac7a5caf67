namespace Com.Google.Android.Gms.Common.Api
{
	
	
	/// <summary>
	/// R is limited to Result, so a callback can always read getStatus.
	/// </summary>
	public interface ResultCallback<R> where R : Result
    {
		/// <summary>
		/// Called when the Result is ready.
		/// </summary>
		/// <param name="result">The result of the API operation.</param>
		void onResult(R result);
	}

}
