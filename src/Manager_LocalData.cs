using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class Manager_LocalData : MonoBehaviour {

    string[] datapath = new string[3] { "/storage/sdcard0/TalkingOwl", "/storage/external_SD/TalkingOwl", "/storage/emulated/0/TalkingOwl" };
    FileStream fs_data;
    BinaryFormatter bf_data = new BinaryFormatter { Binder = new StarDataBinder() };

    string star_filename = "TalkingOwls_data";

    public int n_star;
    [SerializeField]
    int start_star = 0;

    int dp_ex, sv_ex;

    sealed class StarDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(int).FullName)
                return typeof(int);
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    void Awake()
    {
        if (PlayerPrefs.GetInt("Directory_Exists") == 0)
        {
            CreateLocalDataPath();
        }
        dp_ex = PlayerPrefs.GetInt("DataPath_Exists");
        n_star = LoadData();
    }

    public void CreateLocalDataPath()
    {
        #if UNITY_ANDROID
        for (int i = 0; i < datapath.Length; i++)
        {
            if (!Directory.Exists(datapath[i]))
            {
                try
                {
					Directory.CreateDirectory(datapath[i]);
                    PlayerPrefs.SetInt("DataPath_Exists", i);
					PlayerPrefs.SetInt("Directory_Exists", 1);
                    break;
                }
                catch (System.Exception)
                {
                    
                }
            }
            else 
            {
                PlayerPrefs.SetInt("DataPath_Exists", i);
                PlayerPrefs.SetInt("Directory_Exists", 1);
                break;
            }
        }
        #endif
        dp_ex = PlayerPrefs.GetInt("DataPath_Exists");
    }

    public void SaveData(int s)
    {
        fs_data = File.Create(datapath[dp_ex] + "/" + star_filename + ".dat");
        bf_data.Serialize(fs_data, s);
        fs_data.Close();
        fs_data = null;
    }

    public int LoadData()
    {
        try
        {
            fs_data = File.Open(datapath[dp_ex] + "/" + star_filename + ".dat", FileMode.Open);
            int n = (int)bf_data.Deserialize(fs_data);
            fs_data.Close();
            fs_data = null;
            return n;
        }
        catch (System.Exception)
        {
            if (fs_data != null) fs_data.Close();
            fs_data = null;
            return start_star;
        }
    }

}
