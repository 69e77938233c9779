/*
 * Loads a DLL from the data path at runtime and hands control to the MainLoop object it contains.
 * Update runs a state machine that loads and instantiates, then calls InitUpdate every frame until
 * it returns true, then destroys the launcher. The static loop field outlives the launcher, so
 * other components can still reach it.
 */
using System;
using UnityEngine;
using System.Reflection;

public class Launcher : MonoBehaviour
{
    enum ELauncherState
    {
        LoadingDll,
        InitUpdate,
        Error
    }

    ELauncherState m_eLauncherState;

    static Assembly m_Assembly;

    public static ILoopInterface m_pLoopInterface;

    void Start()
    {
        // Paths must be resolved before the first Update reads the DLL.
        LogicHelper.Init();

        m_eLauncherState = ELauncherState.LoadingDll;
    }
	
	// Update is called once per frame
	void Update () 
    {
		switch(m_eLauncherState)
        {
            case ELauncherState.LoadingDll:
                {
                    byte[] dllFile = LogicHelper.GetFile("GameDll.dll");
                    byte[] dllMapFile = null;
                    // Debug symbols are loaded only in the Windows editor; on other platforms the
                    // assembly loads without them.
                    if(Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        dllMapFile = LogicHelper.GetFile("GameDll.dll.mdb");
                    }
                    if (dllFile != null)
                    {
                        if (dllMapFile != null)
                        {
                            m_Assembly = Assembly.Load(dllFile, dllMapFile);
                        }
                        else
                        {
                            m_Assembly = Assembly.Load(dllFile);
                        }
                    }

                    // With no DLL bytes, m_Assembly keeps its earlier value; if that is null,
                    // CreateInstance throws and the catch sets Error.
                    try
                    {
                        m_pLoopInterface = (ILoopInterface)m_Assembly.CreateInstance("MainLoop");
                        m_eLauncherState = (m_pLoopInterface != null)? ELauncherState.InitUpdate:ELauncherState.Error;
                    }
                    catch(Exception ex)
                    {
                        Debug.LogError(ex.Message + ex.StackTrace);
                        m_eLauncherState = ELauncherState.Error;
                    }
                }
                break;
            case ELauncherState.InitUpdate:
                {
                    // This is polled every frame until it returns true; Error then parks the state
                    // machine while the object is removed.
                    if (m_pLoopInterface.InitUpdate())
                    {
                        m_eLauncherState = ELauncherState.Error;
                        gameObject.SetActive(false);
                        DestroyImmediate(gameObject);
                    }
                }
                break;
            case ELauncherState.Error:
                break;
        }
	}
}
