/*
 * Keeps gate navigation values and advertising data on an object that survives scene loads. Start
 * fills eight default cross-sale slots, of which the first three hold entries and the rest are
 * empty. It then asks Parse for the remote config. When that request ends, the continuation takes
 * the fetched config, or the locally held one if the fetch failed, and ProcessParseConfig copies
 * its values into the fields. Other code reads and writes the fields through the properties. Any
 * value set that way before the config arrives can be overwritten by it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Parse;

public class GateData : MonoBehaviour
{

	/// <summary>
	/// Gate scene names and email start as empty strings, so readers get "" rather than null until
	/// they are set.
	/// </summary>
	string _gateSuccess = string.Empty;
    string _gateFail = string.Empty;
    string _emailAddress = string.Empty;
    bool _noParentGate;
    
    bool _usingChartBoost;
    string _gateSuccessURL;
    
    bool _success;

    string _applicationAd;
    string _applicationAdURL;
    string _testApplicationAd;
    string _testApplicationAdURL;

    /// <summary>
    /// Slots 0 to 7 are filled from the config keys numbered 1 to 8 in ProcessParseConfig.
    /// </summary>
    string[] _crossSaleAds = new string[8]; // note: One is secret, but we don't want clients messing with the data, so they should still use 8 to hard code in
    string[] _crossSaleAdURLs = new string[8]; // note: One is secret, but we don't want clients messing with the data, so they should still use 8 to hard code in

    /// <summary>
    /// The default arrays are filled only in Start and are never touched by the config.
    /// </summary>
    string[] _crossSaleDefaultAds = new string[8]; // note: One is secret, but we don't want clients messing with the data, so they should still use 8 to hard code in
    string[] _crossSaleDefaultAdURLs = new string[8]; // note: One is secret, but we don't want clients messing with the data, so they should still use 8 to hard code in

    /// <summary>
    /// Receives the list-valued cross-sale entry from the config.
    /// </summary>
    List<string> crossSaleData;

    string _bucketURL;

    public ParseObject currentInstallation;


    /// <summary>
    /// Config snapshot that the continuation in Start sets and that ProcessParseConfig reads.
    /// </summary>
    ParseConfig config;

    

    public string currentSuccessScene
    {
        get { return _gateSuccess; }
        set { _gateSuccess = value; }
    }

    public string emailAddress
    {
        get { return _emailAddress; }
        set { _emailAddress = value; }
    }

    public string currentFailScene
    {
        get { return _gateFail; }
        set { _gateFail = value; }
    }

    public string currentSuccessURL
    {
        get { return _gateSuccessURL; }
        set { _gateSuccessURL = value; }
    }
    public bool noParentGate
    {
        get { return _noParentGate; }
        set { _noParentGate = value; }
    }

    public bool usingChartBoost
    {
        get { return _usingChartBoost; }
        set { _usingChartBoost = value; }
    }

    public bool success
    {
        get { return _success; }
        set { _success = value; }
    }

    public string ApplicationAd
    {
        get { return _applicationAd; }
        set { _applicationAd = value; }
    }

    public string ApplicationAdURL
    {
        get { return _applicationAdURL; }
        set { _applicationAdURL = value; }
    }

    public string bucketURL
    {
        get { return _bucketURL; }
        set { _bucketURL = value; }
    }

    public string TestApplicationAd
    {
        get { return _testApplicationAd; }
        set { _testApplicationAd = value; }
    }

    public string TestApplicationAdURL
    {
        get { return _testApplicationAdURL; }
        set { _testApplicationAdURL = value; }
    }

    /// <summary>
    /// ProcessParseConfig writes indexes 0 to 7 directly, so any array assigned here needs at least
    /// eight slots.
    /// </summary>
    public string[] crossSaleAds
    {
        get { return _crossSaleAds; }
        set { _crossSaleAds = value; }
    }

    public string[] crossSaleAdURLs
    {
        get { return _crossSaleAdURLs; }
        set { _crossSaleAdURLs = value; }
    }

    public string[] crossSaleDefaultAds
    {
        get { return _crossSaleDefaultAds; }
        set { _crossSaleDefaultAds = value; }
    }

    public string[] crossSaleDefaultAdURLs
    {
        get { return _crossSaleDefaultAdURLs; }
        set { _crossSaleDefaultAdURLs = value; }
    }


	void Start()
    {
        // The object is kept across scene loads so the values stored here stay available after the
        // gate scene changes.
        DontDestroyOnLoad(this.gameObject);
        _crossSaleDefaultAds[0] = "evdavio_stars_2048x600";
        _crossSaleDefaultAds[1] = "evdavio_me_books_2048x600";
        _crossSaleDefaultAds[2] = "PrintedBooks_cross-sell_banner";
        _crossSaleDefaultAds[3] = string.Empty;
        _crossSaleDefaultAds[4] = string.Empty;
        _crossSaleDefaultAds[5] = string.Empty;
        _crossSaleDefaultAds[6] = string.Empty;
        _crossSaleDefaultAds[7] = string.Empty;

        _crossSaleDefaultAdURLs[0] = "https://store.example/app/stars-app?mt=8";
        _crossSaleDefaultAdURLs[1] = "https://store.example/app/books-app?mt=8";
        _crossSaleDefaultAdURLs[2] = "http://books.example/search/?q=stories";
        _crossSaleDefaultAdURLs[3] = string.Empty;
        _crossSaleDefaultAdURLs[4] = string.Empty;
        _crossSaleDefaultAdURLs[5] = string.Empty;
        _crossSaleDefaultAdURLs[6] = string.Empty;
        _crossSaleDefaultAdURLs[7] = string.Empty;


        // The continuation runs only after the fetch has ended, whether it worked or not, so the
        // config fields fill in some time after Start returns, not during it.
        ParseConfig.GetAsync().ContinueWith(t =>
                                        {
                                            config = null;
                                            if (t.IsFaulted)
                                            {
                                                Debug.Log("Failed to retrieve config");
                                                // On failure it falls back to
                                                // ParseConfig.CurrentConfig, so previously held
                                                // values can still be applied.
                                                config = ParseConfig.CurrentConfig;
                                                ProcessParseConfig();
                                            }
                                            else
                                            {
                                                config = t.Result;
                                                


                                                ProcessParseConfig();
                                            }
        });



    }

    void Update()
    {
    }

    void FixedUpdate()
    {
    }


    void ProcessParseConfig()
    {
        // If no config object was obtained, none of the fields change and only the log line runs.
        if (config != null)
        {
            // Each call writes straight into the backing field through out, so the value it
            // assigns replaces anything set before, including values set through the properties.
            config.TryGetValue<string>("AndroidApplicationAd", out _applicationAd);
            config.TryGetValue<string>("AndroidApplicationAdURL", out _applicationAdURL);
            config.TryGetValue<string>("AndroidTestApplicationAd", out _testApplicationAd);
            config.TryGetValue<string>("AndroidTestApplicationAdURL", out _testApplicationAdURL);

            config.TryGetValue<List<string>>("AndroidCrossSale", out crossSaleData);
            
           
            // Keys are numbered from 1 but the arrays from 0, so AndroidCrossSaleAd3 lands in
            // _crossSaleAds[2]. Only the live arrays are written here, and the default arrays stay
            // as Start left them.
            config.TryGetValue<string>("AndroidCrossSaleAd1", out _crossSaleAds[0]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL1", out _crossSaleAdURLs[0]);

            config.TryGetValue<string>("AndroidCrossSaleAd2", out _crossSaleAds[1]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL2", out _crossSaleAdURLs[1]);

            config.TryGetValue<string>("AndroidCrossSaleAd3", out _crossSaleAds[2]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL3", out _crossSaleAdURLs[2]);

            config.TryGetValue<string>("AndroidCrossSaleAd4", out _crossSaleAds[3]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL4", out _crossSaleAdURLs[3]);

            config.TryGetValue<string>("AndroidCrossSaleAd5", out _crossSaleAds[4]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL5", out _crossSaleAdURLs[4]);

            config.TryGetValue<string>("AndroidCrossSaleAd6", out _crossSaleAds[5]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL6", out _crossSaleAdURLs[5]);

            config.TryGetValue<string>("AndroidCrossSaleAd7", out _crossSaleAds[6]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL7", out _crossSaleAdURLs[6]);

            config.TryGetValue<string>("AndroidCrossSaleAd8", out _crossSaleAds[7]);
            config.TryGetValue<string>("AndroidCrossSaleAdURL8", out _crossSaleAdURLs[7]);

            config.TryGetValue<string>("BucketURL", out _bucketURL);
        }
        
        // This reads through the properties and runs whether or not a config was applied.
        Debug.Log("Data is " + ApplicationAd + " " + ApplicationAdURL );
    }
}
