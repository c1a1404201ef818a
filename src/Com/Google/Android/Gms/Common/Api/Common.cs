/*
 * Callback contract: a Result exposes a Status, delivered through onResult.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
      Status getStatus();
    }

    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}
