// Stand-in for the CountryDetection plug-in: the country is taken from this machine's regional settings.
using System;
using System.Globalization;

/// <summary>The result of a detection.</summary>
public class CountryInfo
{
    /// <summary>Two-letter ISO 3166 code, e.g. "DE".</summary>
    public string countryCode;
}

/// <summary>
/// Finds the country the device is in. LocateNow detects it and raises onCountryLoaded; until
/// then countryCode is empty.
/// </summary>
public class CountryDetection
{
    private static readonly CountryDetection sInstance = new CountryDetection();

    public static CountryDetection instance { get { return sInstance; } }

    public static event Action<CountryInfo> onCountryLoaded;

    public string countryCode { get; private set; } = string.Empty;

    public void LocateNow()
    {
        string code;
        try
        {
            code = RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
        catch (ArgumentException)
        {
            code = string.Empty;
        }
        countryCode = code;
        Action<CountryInfo> loaded = onCountryLoaded;
        if (loaded != null)
        {
            loaded(new CountryInfo { countryCode = code });
        }
    }
}
