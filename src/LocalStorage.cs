/*
 * Stores string key-value records in a text file under Unity's persistent data path, one key:value
 * line each, with optional Rijndael encryption of values. SaveRecord rewrites the whole file: it
 * reads every line, drops the lines with the same key, appends the new record and writes
 * everything back. LoadRecord returns the text after the first colon of the first matching line,
 * decrypting it when asked. Every file method calls Init first to fix the file location.
 * CleanRecord deletes the file and resets Init.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using System;

// PlayerPrefs don't sync file immidiatly on ios
// http://forum.unity3d.com/threads/55010-PlayerPrefs-dont-sync-file-immidiatly-on-ios
// Use this to avoid save file error.
public class LocalStorage
{
    /// <summary>
    /// The constructor is private, so this eager instance, also returned by GetInstance, is the
    /// only one.
    /// </summary>
    public static readonly LocalStorage Instance = new LocalStorage();

    private bool IsInit_ = false;
    private string Path_ = string.Empty;
    private string StorageName_ = "localstorage";
    private FileInfo LocalFile_;
    //保存
    private StreamWriter LocalFileWStream_ = null;
    //读取
    private StreamReader LocalFileRStream_ = null;
    /// <summary>
    /// Its UTF-8 bytes become the cipher key, so changing it stops values saved under the old key
    /// from decrypting.
    /// </summary>
    private String Key_ = "PLACEHOLDER_KEY_";

    private LocalStorage()
    { 
    }

    public static LocalStorage GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// Saves without encryption.
    /// </summary>
    public void SaveRecord(ref KeyValuePair<string, string> _Record)
    {
        SaveRecord(_Record.Key.ToString(), _Record.Value.ToString(), false);
    }

    public void SaveRecord(string _key, string _value,bool _isEncrypt = false)
    {
        Init();
        List<string> SetOfStringBeforeSave = new List<string>();
        SetOfStringBeforeSave.Clear();
        //如果保存的文件不存在，则创建文件
        if (!LocalFile_.Exists)
        {
            // A new file starts empty, so only the new record gets written.
            this.LocalFileWStream_ = LocalFile_.CreateText();
            LocalFile_.Refresh();
        }
        else
        {
            //文件存在
            //先读取出所有内容
                this.LocalFileRStream_ = LocalFile_.OpenText();
            string InputLineString = string.Empty;

            while ((InputLineString = this.LocalFileRStream_.ReadLine()) != null)
            {
                // Only the text before the first colon is compared, so a key containing ':' never
                // matches its own old line.
                string[] RecordArray = InputLineString.Split(new char[] { ':' });
                if (RecordArray[0] == _key)
                    continue;
                else
                    SetOfStringBeforeSave.Add(InputLineString);
            }
            LocalFileRStream_.Close();
            this.LocalFileRStream_.Dispose();
            // Opening with append false truncates the file before the kept lines are written back.
            LocalFileWStream_ = new StreamWriter(Path_ + "//" + this.StorageName_, false);
        }

        if (_isEncrypt)
        {
            // Base64 output contains no colon, so encrypted values survive the key:value split.
            _value = Encrypt(_value);
        }
        string RecordStr = _key + ":" + _value;
        // The saved record goes last, so re-saving a key moves its line to the end of the file.
        SetOfStringBeforeSave.Add(RecordStr);
        foreach (string line in SetOfStringBeforeSave)
        {
            LocalFileWStream_.WriteLine(line);
        }


        this.LocalFileWStream_.Close();
        this.LocalFileWStream_.Dispose();
    }

    public string LoadRecord(string _key, bool _isDecrypt = false)
    {
        Init();
        string data = string.Empty;
        //不存在文件
        if (!this.LocalFile_.Exists)
        {
            return string.Empty;
        }
        //存在文件
        else
        {
            // Closes streams left from earlier calls before the file is opened again.
            if (LocalFileRStream_ != null)
            {
                this.LocalFileRStream_.Close();
                this.LocalFileRStream_.Dispose();
            }
            if (LocalFileWStream_ != null)
            {
                this.LocalFileWStream_.Close();
                this.LocalFileWStream_.Dispose();

            }
            LocalFileRStream_ = this.LocalFile_.OpenText();
            string InputLineString = string.Empty;

            while ((InputLineString = this.LocalFileRStream_.ReadLine()) != null)
            {
                // Splitting into at most two parts keeps colons inside the value; for example,
                // "url:a:b" gives key "url" and value "a:b".
                string[] RecordArray = InputLineString.Split(new char[] { ':' }, 2);
                if (RecordArray[0] == _key)
                {
                    // A matching line with no value returns empty text at once, without
                    // decryption.
                    if (RecordArray.Length < 2 || string.IsNullOrEmpty(RecordArray[1]))
                    {
                        LocalFileRStream_.Close();
                        this.LocalFileRStream_.Dispose();
                        return data;
                    }
                    else
                    {
                        data = RecordArray[1];
                        break;
                    }
                }
                else
                    continue;
            }
            LocalFileRStream_.Close();
            this.LocalFileRStream_.Dispose();
            // A missing key leaves data empty, and Decrypt returns empty for empty input.
            if (_isDecrypt)
            {
                data = Decrypt(data);
            }
            return data;
        }
    }

    public int GetValue(string key)
    {
        string load = LoadRecord(key);
        // A missing or empty record reads as 0; any other non-numeric text makes Convert.ToInt32
        // throw FormatException.
        if (load.Length == 0)
            return 0;

        return Convert.ToInt32(load);
    }

    public void Init()
    {
        if (IsInit_)
        {
            return;
        }

        this.StorageName_ = "localstorage";
        this.Path_ = UnityEngine.Application.persistentDataPath;
        this.LocalFile_ = new FileInfo(Path_ + "/" + this.StorageName_);
        IsInit_ = true;
    }

    public void CleanRecord()
    {
        Init();
        if (LocalFile_.Exists)
        {
            LocalFile_.Delete();
        }
        // The next file access rebuilds the path and the FileInfo.
        IsInit_ = false;
    }

    public string Encrypt(string toEncrypt)
    {
        if (string.IsNullOrEmpty(toEncrypt))
        {
            return string.Empty;
        }
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(Key_);
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

        System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
        rDel.Key = keyArray;
        // Uses ECB mode with PKCS7 padding and no IV; Decrypt must use the same settings to
        // reverse it.
        rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
        rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

        System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    public string Decrypt(string toDecrypt)
    {
        if (string.IsNullOrEmpty(toDecrypt))
        {
            return string.Empty;
        }
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(Key_);
        // Input must be the Base64 text produced by Encrypt; other text makes FromBase64String
        // throw FormatException.
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
        rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

        System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return System.Text.Encoding.UTF8.GetString(resultArray);
    }
}
