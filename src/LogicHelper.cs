/*
 * Static helpers shared by the launcher and loaded game code for resolving the data directory,
 * reading files, showing movies and making platform calls. Init must run first, because the path
 * builders and GetFile read m_strDataPath. GetFile prefers a file on disk under that path and
 * falls back to a TextAsset in Resources. The UI string, movie and scene search helpers are thin
 * wrappers.
 */
using UnityEngine;
using System.IO;
using System;

public class LogicHelper
{
    public delegate void StandardCallBackDelegate();

    /// <summary>
    /// Outside code sets this; GetUIStringById returns an empty string while it is null.
    /// </summary>
    static public GetUIStrById GetUIString;

    public delegate string GetUIStrById(string key);

    public static string m_strDataPath = null;

    public static void Init()
    {
        // Only Android makes a platform call, so every other platform gets null here and uses the
        // switch below.
        m_strDataPath = CallPlatform("DataPath", null);
        if (m_strDataPath == null || m_strDataPath.Length == 0)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsEditor:
                    // In the editor dataPath is the Assets folder, so this resolves to a folder
                    // beside the project folder.
                    m_strDataPath = Application.dataPath + "/../../data_android_dev/";
                    break;
                case RuntimePlatform.WindowsPlayer:
                    m_strDataPath = "./data_android_dev/";
                    break;
                case RuntimePlatform.OSXEditor:
                    m_strDataPath = Application.dataPath + "/../../data_ios_dev/Resource/";
                    break;
                case RuntimePlatform.Android:
                    m_strDataPath = Application.persistentDataPath + "/";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    m_strDataPath = Application.persistentDataPath + "/";
                    break;
                default:
                    m_strDataPath = Application.persistentDataPath + "/";
                    break;
            }
        }
        Debug.Log("DataPath:" + m_strDataPath);
    }

    public static string GetUIStringById(string strKey)
    {
        if (GetUIString != null)
        {
            return GetUIString(strKey);
        }
        else
        {
            return string.Empty;
        }
    }
    
    public static string MakeFullPath(string strFileName)
    {
        return "file://" + m_strDataPath + strFileName;
    }

    /// <summary>
    /// Plain filesystem path; it relies on m_strDataPath ending in a slash, as each Init fallback
    /// does.
    /// </summary>
    public static string MakeCShapePath(string strFileName)
    {
        return m_strDataPath + strFileName;
    }

    public static byte[] GetFile(string strFileName)
    {
        try
        {
            string strFullPath = MakeCShapePath(strFileName);

			// A file on disk takes precedence over a copy packaged in Resources.
			if(File.Exists(strFullPath))
			{
				using (FileStream file = File.OpenRead(strFullPath))
				if (file != null)
				{
					// An empty file yields null, the same result as a missing one.
					if (file.Length > 0)
					{						
						byte[] bytes = new byte[file.Length];
                        file.Read(bytes, 0, (int)file.Length);
                        file.Close();
						return bytes;
					}
					return null;
				}
			}
			else
			{
			    Debug.Log( "Loading in apk:" + strFileName );
				TextAsset asset = Resources.Load( strFileName ) as TextAsset;
				if( asset != null )
				{
					// The bytes are taken before the asset is unloaded.
					byte[] bytes = asset.bytes;
					Resources.UnloadAsset( asset );
					return bytes;
				}
				else
				{
					Debug.LogError( "load asset failed" );
				}
			}
        }
        catch (Exception ex)
        { Debug.LogError("GetFile失败:" + ex.Message + ex.StackTrace); }
        // Reached on a missing resource or after a logged exception.
        return null;
    }

    /// <summary>
    /// Depth-first search that checks the node itself before its children and returns the first
    /// match, or null if none matches.
    /// </summary>
    public static GameObject FindObjectRecursively(GameObject o, string strName)
    {
        if (o.name == strName)
        { return o; }
        foreach(Transform i in o.transform)
        {
            GameObject obj = FindObjectRecursively(i.gameObject, strName);
            if (obj != null)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false on platforms without a movie branch, without playing anything.
    /// </summary>
    public static bool PlayMovie(string path)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                {
                    Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
                    return true;
                }
            case RuntimePlatform.IPhonePlayer:
                {
                    iPhoneUtils.PlayMovie(path, Color.black, iPhoneMovieControlMode.Hidden, iPhoneMovieScalingMode.AspectFit);
                    return true;
                }
        }
        return false;
    }

    public static string CallPlatform(string strMethodName, string strParameter)
    {
        string result = null;
        try
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    {
                        // Each call creates a fresh Java object and invokes a static method on its
                        // class.
                        AndroidJavaObject mAndroid = new AndroidJavaObject("com.galdevio.warcraft.AndroidClass");
                        // A null parameter selects the no-argument call.
                        if (strParameter != null)
                        {
                            result = mAndroid.CallStatic<string>(strMethodName, strParameter);
                        }
                        else
                        {
                            result = mAndroid.CallStatic<string>(strMethodName);
                        }
                        mAndroid = null;
                        break;
                    }
                case RuntimePlatform.IPhonePlayer:
                    {
                        // The result stays null here, as it does on all unlisted platforms.
                        break;
                    }
            }            
        }
        catch (Exception ex)
        {
            // Failures are logged and returned as null, which Init treats as having no platform
            // path.
            Debug.LogError("CallPlatform:" + ex.Message + ex.StackTrace);
        }
        return result;
    }   
}
