/*
 * Loads Unity assets, first from downloaded bundles through BundleManager and then from
 * Resources.Load when no bundle object is found. When LocalizedMgr.LocalIndex is 2, both Load
 * overloads first try a name with a "_ZHCN" suffix and then the plain name. LocalizePathChange
 * applies the same suffix to file paths, taking the extension from m_dicExtension.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public static class ResourceLoader
{
    /// <summary>
    /// Maps an upper-cased file name without extension to the extension used by LocalizePathChange.
    /// </summary>
    private static Dictionary<string, string> m_dicExtension = new Dictionary<string, string>();

    private const string AB_RESOURCE_FOLDER = "Assets/BundleResources/";

    public static Object Load(string resPath)
    {
        Object asset = null;

        //assetbundle인 경우.... 
        asset = Load_DownLoadAsset<Object>(resPath);

        // A null result from the bundle lookup falls back to Resources, so the same path must work
        // as a Resources path.
        if(null == asset)
        {
            return Resources.Load(resPath);
        }

        return asset;
    }

    private static T Load_DownLoadAsset<T>(string resPath) where T : Object
    {
        T @object = null;
        string assetbundlename = resPath;

        if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)
        {
            // The case-insensitive check keeps a name that already contains ZHCN from gaining a
            // second suffix.
            if (false == assetbundlename.ToUpper().Contains("ZHCN"))
            {
                
                //ex) ep_sfx_track_lob_LR(X) -> ep_sfx_track_lob_LR_ZHCN(O)

                assetbundlename = string.Format("{0}_ZHCN", resPath);

                @object = SingletonMonoBehaviour<BundleManager>.Instance.GetObject<T>(assetbundlename);
            }
            else
            {
                // The name already carries ZHCN, so it is looked up unchanged.
                @object = SingletonMonoBehaviour<BundleManager>.Instance.GetObject<T>(assetbundlename);
            }
        }

        // 디폴트 asset 가져오기
        if (null == @object)
        {
            // This also covers any locale other than 2, where no localized lookup was tried.
            @object = SingletonMonoBehaviour<BundleManager>.Instance.GetObject<T>(resPath);
        }

        return @object;
    }

    /// <summary>
    /// 다운로드 관련 경로명 변경.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string LocalizePathChange(string path)
    {
        if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)
        {
            string strPath = path;

            // Paths already containing ZHCN, and paths without a slash, are returned unchanged.
            if (false == strPath.ToUpper().Contains("ZHCN"))
            {
                // 폴더경로 가공
                int i_FinalIndex = strPath.LastIndexOf('/');

                if (i_FinalIndex != -1)
                {
                    // Example: "sound/bgm/title.ogg" gives folder "sound/bgm", file "title.ogg",
                    // name "title" and key "TITLE". If the map holds TITLE to "ogg", the result is
                    // "sound/bgm/title_ZHCN.ogg".
                    string strFolderPath = strPath.Substring(0, strPath.LastIndexOf('/'));
                    string strFileName = Path.GetFileName(strPath);
                    int i_DotFinalIndex = strFileName.LastIndexOf(".");

                    string path_file_name = strFileName;

                    if (0 <= i_DotFinalIndex)
                    {
                        path_file_name = strFileName.Remove(i_DotFinalIndex);
                    }

                    // With no entry in the map, the extension stays empty and the result ends in a
                    // dot, such as "sound/bgm/title_ZHCN.".
                    string strFileExtension = string.Empty;

                    if (m_dicExtension.ContainsKey(path_file_name.ToUpper()))
                    {
                        strFileExtension = m_dicExtension[path_file_name.ToUpper()];
                    }

                    strPath = string.Format("{0}/{1}_ZHCN.{2}",
                        strFolderPath, path_file_name, strFileExtension);

                    return strPath;
                }
            }
        }

        return path;
    }

    private static string GetAssetBundleName(string resPath)
    {
        if (string.IsNullOrEmpty(resPath))
        {
            return string.Empty;
        }

        // Returns the text before the last slash: "ui/icons/star" gives "ui/icons". A path without
        // a slash is returned whole.
        int iFinalSlashIndex = resPath.LastIndexOf('/');
        string assetBundleName = resPath;

        if (0 <= iFinalSlashIndex)
        {
            assetBundleName = assetBundleName.Substring(0, iFinalSlashIndex);
        }

        return assetBundleName;
    }

    /// <summary>
    /// Generic form of Load, using the same bundle-first and then Resources order, typed to T.
    /// </summary>
    public static T Load<T>(string resPath) where T : Object
    {
        T obj = (T)null;
        obj = Load_DownLoadAsset<T>(resPath);
        //assetbundle인 경우.... 
        if (null == obj)
        {
            return Resources.Load<T>(resPath);
        }
        
        return obj;
    }

    #region Load

    private static void InitExtensionDic()
    {
    }

    private static string GetExtensionKey(string path)
    {
        string strFileName = Path.GetFileName(path);
        string strKey = string.Empty;

        // Returns the file name up to its first dot, so "a.b.png" gives "a"; a name without a dot
        // gives an empty string.
        int finalIndex = strFileName.LastIndexOf("."); // 경로 마지막 . 의 인덱스 가져오기.

        if (0 <= finalIndex)
        {
            string[] splitStr = strFileName.Split('.');

            strKey = splitStr[0];
        }

        return strKey;
    }

    #endregion
}
