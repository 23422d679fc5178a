/*
 * Stores one JSON config in a file under Application.persistentDataPath. The file is wrapped as an
 * object with "url" and "content" keys and held in memory after the first read. It can also
 * download fresh JSON over HTTP. Set FileName before Init, because Init builds the file
 * reader-writer from that path. Set MainExecutor before Fetch. ClearPrefs deletes the file and
 * forgets the in-memory copy and the URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renrebex.Util.Io;
using Renrebex.ColorSwitch.Analytics;
using Renrebex.Common;
using Renrebex.Threading;
using Renrebex.Util;
using Renrebex.Web;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.ColorSwitch.Hrle {

public class HrleConfigCacheHandler
{

    private const string Tag = "HrleConfigCacheHandler";
    /// <summary>
    /// 120000 ms is two minutes. Fetch blocks its calling thread for up to that long.
    /// </summary>
    private const int FetchTimeoutMs = 120000;
    
    private const string JsonCacheUrl = "url";
    private const string JsonCacheContent = "content";
    
    private string fileName;
    
    public string Url { get; private set; }

    private string UserAgentName;
    public MainExecutor MainExecutor { get; set; }
    private JsonFileReaderWriter CacheReaderWriter;
    
    private JSONNode Cache;

    /// <summary>
    /// Errors from deleting the file are swallowed, so clearing also succeeds when no file exists.
    /// Nulling Cache makes the next LoadCache read the disk again.
    /// </summary>
    public void ClearPrefs() {
        try
        {
            O7File.Delete(CreateFilePath());
        }
        catch (Exception)
        {
        }
        Cache = null;
        Url = null;
    }

    public void Init() {
        UserAgentName = AppPlugin.UserAgentName;
        CacheReaderWriter = new JsonFileReaderWriter(CreateFilePath());
    }
    
	private string CreateFilePath()
	{
        return Path.Combine(Application.persistentDataPath, FileName);
	}
    
    public string FileName 
    { 
        set 
        {
            Assert.NotNull(value, "FileName");
            fileName = value; 
        }
        get
		{
			return fileName;
		}
    }
    
    /// <summary>
    /// The file is read only while Cache is null; later calls reuse the held wrapper. The method
    /// returns the inner content node, or null when nothing could be read.
    /// </summary>
    public JSONNode LoadCache()
    {
        if (Cache == null)
        {
            Cache = CacheReaderWriter.ReadJson();
            if (Cache == null)
            {
                // file doesn't exist
                return null;
            }
        }
        // update url, there are more reasons why it can be null (file not found)
        Url = Cache[JsonCacheUrl];
        return Cache[JsonCacheContent];
    }

    public void SaveCache(JSONNode cacheJ, string url)
    {
        if (Cache == cacheJ)
        {
            return;
        }
        
        // The content is wrapped together with its URL so a later LoadCache can restore Url along
        // with the content.
        JSONClass cache = new JSONClass();
        cache[JsonCacheUrl] = url;
        cache[JsonCacheContent] = cacheJ;
        Cache = cache; 
	    // The in-memory wrapper is replaced before the write, so LoadCache returns the new content
	    // even before it would be reread from disk.
	    CacheReaderWriter.WriteJson(Cache);
        Url = url;
    }

    /// <summary>
    /// Sends the request with a USER-AGENT header, runs it through MainExecutor and waits up to
    /// FetchTimeoutMs. The response is not saved; callers persist it with SaveCache.
    /// </summary>
    public JSONNode Fetch(string url)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>
        {
            { "USER-AGENT", UserAgentName }
        };
        ThreadedRestCall request = new ThreadedRestCall(url, headers);
        request.Start(MainExecutor);
        request.WaitForResponse(FetchTimeoutMs);
        request.CheckForError();

        JSONNode response;
        try
        {
            response = JSON.Parse(request.ResponseBody);
        }
        catch
        {
            // Any parse exception is turned into a RestCallException, and so is a null parse
            // result below. Callers therefore handle bad bodies with the same exception type as
            // failed calls.
            throw new RestCallException("Invalid response body");
        }
        if (response == null)
        {
            throw new RestCallException("Empty response body");
        }
        return response;
    }
}

}
