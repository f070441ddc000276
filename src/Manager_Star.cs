using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Holds the star balance as one Int32 in a file on device storage.
/// </summary>
public class Manager_Star : Manager_Instance<Manager_Star>
{
    public TextMesh tm_star;
    public int n_star;
    [SerializeField] private int start_star;

    private string star_filename = "TalkingOwls_data";

	string [] datapath = new string[]{"/storage/sdcard0/TalkingOwl",				// Internal SD Card (sdcard0)
										"/storage/external_SD/TalkingOwl",		// External SD Card (external_SD)
									  	"/storage/emulated/0/TalkingOwl",			// sdcard(emulated)
									  	"/mnt/sdcard/TalkingOwl",					// If mounted sdcard
									  	"/mnt/sdcard0/TalkingOwl"					// If mounted sdcard(sdcard0)
	};
	
    private FileStream fs_data;

	private int dp_ex;
	private int sv_ex;

	void Awake()
	{
		//Is local file data directory is created?
		if(PlayerPrefs.GetInt("Directory_Exists") == 0)
		{
			CreateLocalDataPath();
		}
		// dp_ex stays 0 when no path worked, so saves try the first path.
		dp_ex = PlayerPrefs.GetInt("DataPath_Exists");

        n_star = LoadData();
        // AddStar(0) refreshes the text and rewrites the file with the loaded value.
        AddStar(0);
    }

    /// <summary>
    /// Reloads on focus so the shown balance follows the file.
    /// </summary>
    void OnApplicationFocus(bool is_focus)
    {
		if(is_focus)
        {
            n_star = LoadData();
            AddStar(0);
        }
    }

	public void CreateLocalDataPath()
	{
		// Uses the first path that exists or can be created; if none works the flag stays 0 and
		// the scan runs again next launch.
		for(int i=0; i<datapath.Length; i++)
		{
			if(!Directory.Exists(datapath[i]))
			{
				try
				{
					Directory.CreateDirectory(datapath[i]);
					PlayerPrefs.SetInt("DataPath_Exists",i);
					PlayerPrefs.SetInt("Directory_Exists",1);
					break;
				}
				catch(Exception)
				{
					
				}
			}
			else
			{
				PlayerPrefs.SetInt("DataPath_Exists",i);
				PlayerPrefs.SetInt("Directory_Exists",1);
				break;
			}
		}
		dp_ex = PlayerPrefs.GetInt("DataPath_Exists");
	}

    public void AddStar(int n)
    {
        n_star += n;
        tm_star.text = n_star.ToString();
        SaveData(n_star);

        // Zero and negative changes go to achievement 1 as the stars spent (-n); the AddStar(0)
        // refresh calls add nothing.
        if (n > 0)
        {
            Manager_Instance<Manager_Achieve>.instance.SetAchieveCount(0, n);
        }
        else
        {
            Manager_Instance<Manager_Achieve>.instance.SetAchieveCount(1, -n);
        }
    }

    public void SaveData(int s)
    {
        // File.Create truncates, so each save replaces the whole value. With no folder to write to,
        // the balance is kept in memory only.
        try
        {
            fs_data = File.Create(datapath[dp_ex] + "/" + star_filename + ".dat");
            BinaryWriter bw_data = new BinaryWriter(fs_data);
            bw_data.Write(s);
            bw_data.Close();
            fs_data = null;
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Any read failure, such as a missing or short file, falls back to start_star.
    /// </summary>
    public int LoadData()
    {
        try
        {
            fs_data = File.Open(datapath[dp_ex] + "/" + star_filename + ".dat", FileMode.Open);
            BinaryReader br_data = new BinaryReader(fs_data);
            int n = br_data.ReadInt32();
            br_data.Close();
            fs_data = null;
            return n;
        }
        catch (Exception)
        {
            if (fs_data != null) fs_data.Close();
            fs_data = null;
            return start_star;
        }
    }


	//SaveDatatest
	public void Update()
	{
		if(Input.GetKeyDown("r"))
		{
			AddStar(5);
		}
	}
}
