/*
 * Gives each manager type T one shared instance, found in the scene on first access and cached; it
 * is null when no such object exists.
 */
using UnityEngine;

/// <summary>
/// 매니저 선언
/// </summary>
public class Manager_Instance<T> : MonoBehaviour where T : Manager_Instance<T>{
    private static T _instance = null;
    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
            }
            return _instance;
        }
    }
}
