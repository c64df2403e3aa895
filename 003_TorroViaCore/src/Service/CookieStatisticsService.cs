/*
 * Counts deleted cookies per browser, both per domain and per day, and keeps the totals in two
 * in-memory caches mirrored to a storage endpoint. PullCookieDataFromDatabase asks the provider
 * for one browser which cookies it will delete and turns their hosts into domain and date counts.
 * It adds these to the stored totals and writes the cache back. The Get methods answer from the
 * cache or, with skipCache, from storage, either per browser or summed over all browsers.
 */
using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Storage;
using AlbeLix.Helpers;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Service;

public sealed class CookieStatisticsService {
  /// <summary>
  /// Per browser, the number of deleted cookies for each domain.
  /// </summary>
  private readonly Dictionary<BrowserType, Dictionary<string, int>> _cookieDeletionCountByDomainCache = new();
  /// <summary>
  /// Per browser, the number of deleted cookies keyed by the day's midnight ticks as a string, the
  /// same format ConvertDateTimeToString produces.
  /// </summary>
  private readonly Dictionary<BrowserType, Dictionary<string, int>> _cookieDeletionCountByDateCache = new();
  private readonly ICytaLin? _log;
  private readonly StorageEndpoint<CookieStatisticsStorage> _storageEndpoint;
  private readonly List<ICookieStatisticsProvider> _cookieStatisticsProviders;
  /// <summary>
  /// Static, so every instance of the service serializes its storage reads and read-modify-write
  /// updates on the same lock.
  /// </summary>
  private static readonly object _storageLock = new();

  public CookieStatisticsService(ICytaLin? log, StorageEndpoint<CookieStatisticsStorage> storageEndpoint) {
    _log = log;
    _storageEndpoint = storageEndpoint;
    _cookieStatisticsProviders = new List<ICookieStatisticsProvider>();
    InitCookieStatisticsFromFile();
    _log?.Info("Initialized CookieStatistics Service");
  }

  public void AddCookieStatisticsProvider(ICookieStatisticsProvider cookieStatisticsProvider) => _cookieStatisticsProviders.Add(cookieStatisticsProvider);


  public void PullCookieDataFromDatabase(BrowserType? browserType) {
    // A null browser type pulls nothing, unlike FetchCookieDataFromDatabase, where null selects
    // all providers.
    if(browserType == null) return;

    foreach(var provider in _cookieStatisticsProviders) {
      if(browserType == provider.BrowserType) {
        try {
          // distinctResults: false keeps repeated domains in the list, so a domain with several
          // cookies is counted once per cookie.
          var hosts = CookieHelper.GetDomainsFromHosts(provider.GetToBeDeletedCookies(), distinctResults: false);
          var dictDomains = OrganizeDeletionCountByDomain(hosts);
          // Both counts come from the same host list, so the day's count equals the number of
          // hosts in it.
          var dictDates = OrganizeDeletionCountByDate(hosts);
          UpdateCookieDeletionCountByDomain(provider.BrowserType, dictDomains);
          UpdateCookieDeletionCountByDate(provider.BrowserType, dictDates);
        } catch(Exception e) {
          _log?.Warn($"Error while pulling cookie data from db for {browserType}", e);
        }
      }
    }
  }

  public IEnumerable<string> FetchCookieDataFromDatabase(BrowserType? browserType) {
    var toBeDeletedCookies = new List<string>();
    foreach(var provider in _cookieStatisticsProviders) {
      try {
        if(browserType == null) {
          toBeDeletedCookies.AddRange(provider.GetToBeDeletedCookies());
          continue;
        }
        if(browserType == provider.BrowserType) {
          toBeDeletedCookies.AddRange(provider.GetToBeDeletedCookies());
          break;
        }
      } catch(Exception e) {
        _log?.Warn($"Error while fetching cookie data from db for {browserType}", e);
      }
      // fetching from if only a specific browser is requested
      // by providing null, all the browsers will be fetched
    }
    // The hosts of all chosen providers are reduced to domains in a single call.
    return CookieHelper.GetDomainsFromHosts(toBeDeletedCookies);
  }

  /// <summary>
  /// Gives the key used in the by-date statistics: the ticks of the date's midnight, so any time on
  /// the same day maps to the same string.
  /// </summary>
  public static string ConvertDateTimeToString(DateTime dateTime) => dateTime.Date.Ticks.ToString();

  /// <summary>
  /// For a single browser, returns the cache's or storage's own inner dictionary, not a copy, or
  /// null when that browser has no entry. With a null browserType, a new dictionary summing all
  /// browsers is built instead.
  /// </summary>
  public Dictionary<string, int>? GetCookieDeletionCountByDomain(BrowserType? browserType, bool skipCache = false) {
    if(skipCache) {
      var fileData = ReadCookieDeletionCountByDomainFromFile();
      if(fileData != null) {
        if(browserType == null) return GetSummarizedStatistics(fileData);
        if(fileData.ContainsKey(browserType.Value)) return fileData[browserType.Value];
      }
    } else {
      if(browserType == null) return GetSummarizedStatistics(_cookieDeletionCountByDomainCache);
      if(_cookieDeletionCountByDomainCache.ContainsKey(browserType.Value)) return _cookieDeletionCountByDomainCache[browserType.Value];
    }
    return null;
  }

  /// <summary>
  /// Same lookup as by domain, but over the date-keyed statistics.
  /// </summary>
  public Dictionary<string, int>? GetCookieDeletionCountByDate(BrowserType? browserType = null, bool skipCache = false) {
    if(skipCache) {
      var fileData = ReadCookieDeletionCountByDateFromFile();
      if(fileData != null) {
        if(browserType == null) return GetSummarizedStatistics(fileData);
        if(fileData.ContainsKey((BrowserType) browserType)) return fileData[(BrowserType) browserType];
      }
    } else {
      if(browserType == null) return GetSummarizedStatistics(_cookieDeletionCountByDateCache);
      if(_cookieDeletionCountByDateCache.ContainsKey((BrowserType) browserType)) return _cookieDeletionCountByDateCache[(BrowserType) browserType];
    }
    return null;
  }

  /// <summary>
  /// Counts repeats: the list [a, b, a] gives {a: 2, b: 1}.
  /// </summary>
  public static Dictionary<string, int> OrganizeDeletionCountByDomain(IEnumerable<string> domainList) {
    var domainsDeletedCount = new Dictionary<string, int>();
    foreach(var domain in domainList)
      if(domainsDeletedCount.ContainsKey(domain))
        domainsDeletedCount[domain]++;
      else
        domainsDeletedCount.Add(domain, 1);
    return domainsDeletedCount;
  }

  /// <summary>
  /// Produces a single entry for today: five hosts give {today's midnight ticks: 5}, whatever their
  /// domains.
  /// </summary>
  public static Dictionary<string, int> OrganizeDeletionCountByDate(IEnumerable<string> domainList) {
    var dateDeletionCount = new Dictionary<string, int>();
    long date = DateTimeProvider.Now.Date.Ticks;
    dateDeletionCount.Add(date.ToString(), domainList.Count());
    return dateDeletionCount;
  }

  /// <summary>
  /// Adds the new counts onto the totals read from storage, not onto the cache. It then replaces
  /// this browser's cache entry and writes the whole cache, other browsers included. Stored {a: 2}
  /// plus new {a: 1, b: 3} gives {a: 3, b: 3}.
  /// </summary>
  private void UpdateCookieDeletionCountByDomain(BrowserType browserType, Dictionary<string, int> browserData) {
    // Empty or null input returns before any read or write.
    if((browserData == null) || (browserData.Keys.Count == 0)) return;
    var currentData = ReadCookieDeletionCountByDomainFromFile();
    var summarizedData = SummarizeBrowserStatistics(currentData?.ContainsKey(browserType) == true ? currentData[browserType] : new Dictionary<string, int>(), browserData);
    if(_cookieDeletionCountByDomainCache.ContainsKey(browserType))
      _cookieDeletionCountByDomainCache[browserType] = summarizedData;
    else
      _cookieDeletionCountByDomainCache.Add(browserType, summarizedData);
    WriteCookieDeletionCountByDomainToFile(_cookieDeletionCountByDomainCache);
  }

  private void UpdateCookieDeletionCountByDate(BrowserType browserType, Dictionary<string, int> browserData) {
    if((browserData == null) || (browserData.Keys.Count == 0)) return;
    var currentData = ReadCookieDeletionCountByDateFromFile();
    var summarizedData = SummarizeBrowserStatistics(currentData?.ContainsKey(browserType) == true ? currentData[browserType] : new Dictionary<string, int>(), browserData);
    if(_cookieDeletionCountByDateCache.ContainsKey(browserType))
      _cookieDeletionCountByDateCache[browserType] = summarizedData;
    else
      _cookieDeletionCountByDateCache.Add(browserType, summarizedData);
    WriteCookieDeletionCountByDateToFile(_cookieDeletionCountByDateCache);
  }

  /// <summary>
  /// Clears both caches and overwrites both stored maps with empty ones.
  /// </summary>
  public void ResetToDefault() {
    _cookieDeletionCountByDateCache.Clear();
    _cookieDeletionCountByDomainCache.Clear();
    WriteCookieDeletionCountByDomainToFile(new Dictionary<BrowserType, Dictionary<string, int>>());
    WriteCookieDeletionCountByDateToFile(new Dictionary<BrowserType, Dictionary<string, int>>());
    _log?.Info("Cookie statistics reseted");
  }

  /// <summary>
  /// Stored entries are copied into the caches as read; the provider loop then adds an empty map
  /// for each registered browser with no stored entry.
  /// </summary>
  private void InitCookieStatisticsFromFile() {
    var countsByDomain = ReadCookieDeletionCountByDomainFromFile();
    foreach(var entry in countsByDomain) {
      _cookieDeletionCountByDomainCache.Add(entry.Key, entry.Value);
    }

    var countsByDate = ReadCookieDeletionCountByDateFromFile();
    foreach(var entry in countsByDate) {
      _cookieDeletionCountByDateCache.Add(entry.Key, entry.Value);
    }
    
    foreach(var bType in _cookieStatisticsProviders.Select(csp => csp.BrowserType)) {
      if(!_cookieDeletionCountByDomainCache.ContainsKey(bType)) 
        _cookieDeletionCountByDomainCache.Add(bType, new Dictionary<string, int>());
      
      if(!_cookieDeletionCountByDateCache.ContainsKey(bType)) 
        _cookieDeletionCountByDateCache.Add(bType, new Dictionary<string, int>());
    }
  }

  private Dictionary<BrowserType, Dictionary<string, int>> ReadCookieDeletionCountByDomainFromFile() {
    lock(_storageLock) {
      return _storageEndpoint.Read().CookieDeletionCountByDomain;
    }
  }

  private Dictionary<BrowserType, Dictionary<string, int>> ReadCookieDeletionCountByDateFromFile() {
    lock(_storageLock) {
      return _storageEndpoint.Read().CookieDeletionCountByDate;
    }
  }

  private void WriteCookieDeletionCountByDomainToFile(Dictionary<BrowserType, Dictionary<string, int>> entries) {
    lock(_storageLock) {
      // Storage holds both maps in one object, so it is read first and only this map is replaced
      // before writing it back. This keeps the by-date map intact.
      var data = _storageEndpoint.Read();
      data.CookieDeletionCountByDomain = entries;
      _storageEndpoint.Write(data);
    }
  }

  private void WriteCookieDeletionCountByDateToFile(Dictionary<BrowserType, Dictionary<string, int>> entries) {
    lock(_storageLock) {
      var data = _storageEndpoint.Read();
      data.CookieDeletionCountByDate = entries;
      _storageEndpoint.Write(data);
    }
  }

  /// <summary>
  /// Sums the counts of every browser key by key: {a: 1} and {a: 2, b: 1} give {a: 3, b: 1}. The
  /// input dictionaries are left unchanged.
  /// </summary>
  private static Dictionary<string, int> GetSummarizedStatistics(Dictionary<BrowserType, Dictionary<string, int>> data) {
    Dictionary<string, int> result = new Dictionary<string, int>();
    foreach(var bType in data.Keys) {
      foreach(var kvp in data[bType].Where(x => result.Keys.Contains(x.Key))) result[kvp.Key] += kvp.Value;
      data[bType].Where(x => !result.ContainsKey(x.Key)).ToList().ForEach(y => result.Add(y.Key, y.Value));
    }

    return result;
  }

  /// <summary>
  /// Merges newData into currentData in place and returns that same dictionary. Values for matching
  /// keys are added together, and new keys are copied over.
  /// </summary>
  private static Dictionary<string, int> SummarizeBrowserStatistics(Dictionary<string, int> currentData, Dictionary<string, int> newData) {
    foreach(var newD in newData.Where(x => currentData.Keys.Contains(x.Key))) {
      currentData[newD.Key] += newD.Value;
    }

    newData.Where(x => !currentData.Keys.Contains(x.Key)).ToList().ForEach(y => currentData.Add(y.Key, y.Value));
    return currentData;
  }
}
