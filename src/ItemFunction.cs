/*
 * Parses an item function string into a name and up to five integer parameters, leaving unset
 * fields at the INVALID markers. IsValid checks only that a name was read. GetItemFunctionType
 * maps the name to e_ItemFunctionType, and GetIcon maps that type to an icon name.
 */
using UnityEngine;

//道具功能--最多支持5个参数

public class ItemFunction
{
    private string Name_ = INVALID.STRING;
    private int Param1_ = INVALID.INT;
    private int Param2_ = INVALID.INT;
    private int Param3_ = INVALID.INT;
    private int Param4_ = INVALID.INT;
    private int Param5_ = INVALID.INT;
  

    public bool IsValid()
    {
        // Only the name is checked; a name with no parameters still counts as valid.
        if (Name_ == INVALID.STRING)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 解析道具功能字符串，得到功能名和参数
    /// </summary>
    /// <param name="str"></param>
    public void Init(string str)
    {
        // Braces, commas and spaces all act as separators, and runs of them leave empty pieces
        // that are skipped below.
        char[] charArray = new char[] { '}', ',', '{', ' ' };
        string[] param = str.Split(charArray);

        int index = 0;
        // The last piece is never read, so the string must end with a separator. "{addmoney,100}"
        // splits into "", "addmoney", "100" and "", giving name addmoney and Param1 100, while
        // "addmoney,100" gives only the name.
        for (int i = 0; i < param.Length - 1; ++i)
        {
            if (param[i].Length == 0)
                continue;
            // index counts non-empty pieces only; pieces past the fifth parameter are ignored, and
            // a non-numeric parameter makes Convert.ToInt32 throw.
            switch (index)
            {
                case 0:
                    Name_ = param[i];
                    break;
                case 1:
                    Param1_ = System.Convert.ToInt32(param[i]);
                    break;
                case 2:
                    Param2_ = System.Convert.ToInt32(param[i]);
                    break;
                case 3:
                    Param3_ = System.Convert.ToInt32(param[i]);
                    break;
                case 4:
                    Param4_ = System.Convert.ToInt32(param[i]);
                    break;
                case 5:
                    Param5_ = System.Convert.ToInt32(param[i]);
                    break;
            }
            ++index;
        }
    }


    public string GetName()
    {
        return Name_;
    }

    public e_ItemFunctionType GetItemFunctionType()
    {
        // Matching is exact and case-sensitive, so "treasurechest" would map to Invalid.
        switch (Name_)
        {
            case "addheroexp":
                return e_ItemFunctionType.AddHeroExp;
            case "treasureChest":
                return e_ItemFunctionType.TreasureChest;
            case "addexploreskillexp":
                return e_ItemFunctionType.AddExploreSkillExp;
            case "addsolidfood":
                return e_ItemFunctionType.AddSolidFood;
            case "addgem":
                return e_ItemFunctionType.AddGem;
            case "addmoney":
                return e_ItemFunctionType.AddMoney;
            case "addplayerexp":
                return e_ItemFunctionType.AddPlayerExp;
            case "additem":
                return e_ItemFunctionType.AddItem;
            case "addskillexp":
                return e_ItemFunctionType.AddSkillExp;
            case "addprestige":
                return e_ItemFunctionType.AddPrestige;
            default:
                return e_ItemFunctionType.Invalid;
        }
    }

    public string GetIcon()
    {
        e_ItemFunctionType function = GetItemFunctionType();
        string str = string.Empty;
        // Function types with no case here, such as TreasureChest and AddItem, give an empty
        // string; AddMoney and AddSolidFood share one icon.
        switch (function)
        {
           
            case e_ItemFunctionType.AddSolidFood:
                str = "icon_ganliang";
                break;
            case e_ItemFunctionType.AddMoney:
                str = "icon_ganliang";
                break;
            case e_ItemFunctionType.AddGem:
                str = "icon_yuanbao";
                break;
            case e_ItemFunctionType.AddPlayerExp:
                str = "icon_jingyan";
                break;
            case e_ItemFunctionType.AddSkillExp:
                str = "icon_xiuwei";
                break;
            case e_ItemFunctionType.AddHeroExp:
                str = "icon_jingyan";
                break;
            case e_ItemFunctionType.AddPrestige:
                str = "icon_jianghuweiwang";
                break;
        }
        return str;
    }

    public int GetParam1()
    {
        return Param1_;
    }
    public int GetParam2()
    {
        return Param2_;
    }
    public int GetParam3()
    {
        return Param3_;
    }
    public int GetParam4()
    {
        return Param4_;
    }
    public int GetParam5()
    {
        return Param5_;
    }
}
