/*
 * Creates, lists, prunes and restores browser backups through a replaceable BackupEndpoint.
 * CreateBackup collects data from each browser via LoadBackupData, stores it as one backup and
 * then lets DeleteIfNecessary trim automatic backups. RestoreBackup reads chosen entries back and
 * passes each to RestoreDataFromBackup. CreateBackup and RestoreBackup log failures and report
 * them as false or a RestoreResult instead of throwing.
 */
using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Exceptions;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Backup;
using AlbeLix.Helpers;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Service;

public sealed class BackupService {
  private BackupEndpoint _backupEndpoint;
  /// <summary>
  /// Limit on stored automatic backups; manual backups are not counted against it.
  /// </summary>
  private readonly int _maxBackups;
  private readonly ICytaLin? _log;

  public BackupService(BackupEndpoint backupEndpoint, int maxBackups, ICytaLin? log) {
    _backupEndpoint = backupEndpoint;
    _maxBackups = maxBackups;
    _log = log;
  }

  /// <summary>
  /// Null is rejected with false, and the current endpoint stays in use.
  /// </summary>
  public bool ChangeBackupEndpoint(BackupEndpoint backupEndpoint) {
    if(backupEndpoint == null) {
      _log?.Info("Backup endpoint is null");
      return false;
    }
    _backupEndpoint = backupEndpoint;
    return true;
  }

  public List<BackupData> LoadBackupData(IBrowser browser) {
    List<BackupData> backupDatas = new();
    List<IProfile> profiles = browser.GetProfiles().ToList();
    List<IBackupStrategy> backupStrategies = browser.GetBackupStrategies();
    if(profiles == null || profiles.Count == 0 || backupStrategies == null || backupStrategies.Count == 0) {
      _log?.Info($"No profiles or strategies found. Profiles: {profiles?.Count}, Strategies: {backupStrategies?.Count}");
      return backupDatas;
    }

    // Each profile is paired with each strategy: 2 profiles and 3 strategies give 6 GetBackupData
    // calls, with their results concatenated.
    foreach(var profile in profiles) {
      foreach(var backupStrategy in backupStrategies) {
        backupDatas.AddRange(backupStrategy.GetBackupData(profile));
      }
    }

    return backupDatas;
  }

  public bool CreateBackup(List<IBrowser> browsers, string password, bool isAutomatic) {
    try {
      BackupMetaData backupMetaData = BackupMetaDataFactory.Create(DateTimeProvider.Now, !string.IsNullOrWhiteSpace(password), browsers, isAutomatic);

      Dictionary<string, byte[]> contentDictionary = new();
      foreach(var browser in browsers) {
        try {
          var backupDatas = LoadBackupData(browser);
          foreach(var backupData in backupDatas) {
            // A fresh GUID for each piece of data ties its BackupEntry in the metadata to its
            // bytes in contentDictionary.
            string contentId = Guid.NewGuid().ToString();
            var backupEntry = new BackupEntry(backupData.BackupDataInfo, browser.BrowserType, contentId);
            contentDictionary.Add(contentId, backupData.Content);
            backupMetaData.BackupEntries.Add(backupEntry);
          }
        } catch(Exception e) {
          _log?.Error($"Error while loading BackupData for {browser.BrowserType}", e);
          // One failing browser aborts the whole backup before anything reaches the endpoint.
          return false;
        }
      }
      try {
        _backupEndpoint.AddBackup(backupMetaData, contentDictionary, password);
      } catch(Exception e) {
        _log?.Error("Add Backup", e);
        return false;
      }

      // The backup is already stored at this point, but a pruning failure still makes the result
      // false.
      return DeleteIfNecessary();
    } catch(Exception e) {
      _log?.Error(e);
    }

    return false;
  }

  /// <summary>
  /// Deletes at most one backup per call: with _maxBackups of 5 and 6 automatic backups, the one
  /// with the earliest TimeStamp is removed.
  /// </summary>
  private bool DeleteIfNecessary() {
    try {
      var autoBackups = _backupEndpoint.GetBackups().Where(back => back.IsAutomatic);
      if(autoBackups.Count() > _maxBackups) {
        var oldest = autoBackups.OrderBy(b => b.TimeStamp).First();
        _backupEndpoint.DeleteBackup(oldest);
      }
      return true;
    } catch(Exception e) {
      _log?.Error("Error while deleting oldest backups", e);
      return false;
    }
  }

  public List<BackupMetaData> GetBackups() => _backupEndpoint.GetBackups();

  public void DeleteBackup(BackupMetaData backupMetaData) => _backupEndpoint.DeleteBackup(backupMetaData);

  /// <summary>
  /// For each request and each requested data type, every matching entry is restored. The first
  /// non-successful result is returned at once, and entries restored before it stay restored.
  /// </summary>
  public RestoreResult RestoreBackup(BackupMetaData backup, List<RestoreDataRequest> restoreDataRequest, string password) {
    foreach(var restoreRequest in restoreDataRequest)
      foreach(var dataType in restoreRequest.BackupDataTypes)
        foreach(var be in backup.BackupEntries.Where(be => be.BrowserType == restoreRequest.Browser.BrowserType && be.BackupDataInfo.BackupDataType == dataType)) {
          try {
            var data = _backupEndpoint.GetBackupData(backup, be, password);
            var result = RestoreDataFromBackup(data, restoreRequest.Browser);
            if(result != RestoreResult.Successful)
              return result;
          } catch(ICSharpCode.SharpZipLib.Zip.ZipException e) {
            _log?.Info("Error while .", e);
            return RestoreResult.BadPassword;
          } catch(Exception e) {
            _log?.Error("Error while restoring backup.", e);
            return RestoreResult.Failed;
          }
        }

    return RestoreResult.Successful;
  }


  /// <summary>
  /// Uses the browser's first strategy for the data's type and the profile whose Name equals the
  /// data's ProfileId.
  /// </summary>
  public RestoreResult RestoreDataFromBackup(BackupData backupData, IBrowser browser) {
    var strategy = browser.GetBackupStrategies().FirstOrDefault(x => x.GetBackupDataType() == backupData.BackupDataType);
    var selectedProfile = browser.GetProfiles().FirstOrDefault(x => x.Name == backupData.ProfileId);
    return strategy.RestoreFromBackup(backupData, selectedProfile, browser.BrowserType);
  }
}
