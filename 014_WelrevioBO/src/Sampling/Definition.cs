/*
 * Holds three distinct string keys. Being const, their text is compiled into each caller.
 */
namespace Welrevio.BO.Sampling
{
    public static class Definition
    {
        public const string CORE_URI_KEY = "Welrevio.BO.Sampling.Definition.CORE_URI";
        public const string SAMPLING_URI_KEY = "Welrevio.BO.Sampling.Definition.SAMPLING_URI";
        public const string DEVICE_CACHE_KEY = "Welrevio.BO.Sampling.Definition.DEVICE_CACHE";
    }
}
