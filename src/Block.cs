/*
 * Drives one board cell: it draws a background sprite from its camp, faction and size, or a
 * checkerboard tile when empty. It also tracks which camp may place here, start-block and
 * availability flags, a freeze type and a shine state. It shows a Tag sprite and particle effects
 * to match. Awake caches the child sprites that nearly every other method touches, so it has to
 * run before them.
 */
using UnityEngine;

public class Block : MonoBehaviour 
{
    /// <summary>
    /// Camp occupying the cell; Empty switches drawing to the checkerboard tile and makes IsEmpty
    /// true.
    /// </summary>
    private e_Camp Camp_;

    UISprite Sprite_;

    private UISprite Tag_;

    /// <summary>
    /// Start blocks keep their stored PlaceableCamp_ in SetPlaceable, and IsAvailble_ gates their
    /// tag in ShineTag and SetTagSprite.
    /// </summary>
    private bool IsStartBlock_ = false;

    /// <summary>
    /// Camp allowed to place on this cell, Empty meaning none; IsPlaceable compares against it.
    /// </summary>
    private e_Camp PlaceableCamp_;

    private UISprite FactionSprite_;

    private e_Faction Faction_;    

    private e_FreezeType FreezeType_;

    private UISprite FreezeTip_;

    private GameObject PlacedEffect_;
    
    /// <summary>
    /// Set through SetCoordinate; the empty-cell tile colour depends on its parity.
    /// </summary>
    private BlockCoordinate Coord_ = new BlockCoordinate(0, 0);

    private bool IsAvailble_ = true;

    private bool IsShining_ = false;

    private GameObject ShineEffect_;

    /// <summary>
    /// While this is 42x42, GetWidth and GetHeight return the BlockDefine constants instead of the
    /// sprite's measured size.
    /// </summary>
    private e_BlockSize BlockSize_ = e_BlockSize.Size_42x42;
    
	// Use this for initialization
	void Awake () 
    {
        Sprite_ = GetComponent<UISprite>();
        Tag_ = transform.FindChild("Tag").GetComponent<UISprite>();
        FactionSprite_ = transform.FindChild("Faction").GetComponent<UISprite>();
        FreezeTip_ = transform.FindChild("FreezeTip").GetComponent<UISprite>();
        FreezeTip_.gameObject.SetActive(false);
        // Takes the non-start branch of SetPlaceable with bShowTag false, so the tag and any shine
        // effect end up hidden.
        SetPlaceable(PlaceableCamp_, false);
	}
	
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    /// <summary>
    /// Loads and instantiates the Block resource, attaches this component, reparents it, draws the
    /// requested camp and activates it.
    /// </summary>
    public static Block CreateNew(GameObject parent, e_Camp camp, e_BlockSize blockSize, e_Faction faction)
    {
        GameObject BlockObj = Resources.Load("Prefabs/Block") as GameObject;
        GameObject NewBlockObj = (GameObject)Instantiate(BlockObj);
        Block block = NewBlockObj.AddComponent<Block>();
        block.transform.parent = parent.transform;
        block.UpdateCamp(camp, blockSize, faction);
        block.gameObject.SetActive(true);
        // Assigning transform.parent keeps world scale, which can alter localScale, so it is reset
        // to 1 afterwards.
        block.transform.localScale = new Vector3(1f, 1f, 1f);
        return block;
    }

    public void SetCoordinate(int row, int column)
    {
        Coord_.Row = row;
        Coord_.Column = column;
        // Only empty cells redraw here, because only their checkerboard tile depends on the
        // coordinate.
        if (Camp_ == e_Camp.Empty)
        {
            UpdateEmptyCamp();
        }
    }

    /// <summary>
    /// Picks qipange01 when row and column share parity and qipange02 otherwise: (0,0) and (1,1)
    /// give 01, while (0,1) and (1,0) give 02.
    /// </summary>
    public void UpdateEmptyCamp()
    {
        string SpriteName = "qipange01";
        int Row = Coord_.Row;
        int Column = Coord_.Column;
        if (Row % 2 == 0)
        {
            if (Column % 2 == 0)
                SpriteName = "qipange01";
            else
                SpriteName = "qipange02";
        }
        else
        {
            if (Column % 2 == 1)
                SpriteName = "qipange01";
            else
                SpriteName = "qipange02";
        }

        // Forces the 42x42 size so the sprite is stretched to the BlockDefine dimensions after
        // MakePixelPerfect, and so the size getters use those constants.
        BlockSize_ = e_BlockSize.Size_42x42;
        Sprite_.spriteName = SpriteName;
        Sprite_.MakePixelPerfect();
        Sprite_.width = BlockDefine.BlockWidth;
        Sprite_.height = BlockDefine.BlockHeight;

        FactionSprite_.gameObject.SetActive(false);        
    }

    /// <summary>
    /// Builds the background name from faction colour, camp digit and size suffix. For example,
    /// Fire, Blue and 44x44 give "red2_44x44", with the faction overlay "red2". An unmatched
    /// faction or camp simply contributes nothing to the name.
    /// </summary>
    public void UpdateCamp(e_Camp camp, e_BlockSize blockSize, e_Faction fraction)
    {
        Camp_ = camp;
        string SpriteName = string.Empty;
        Faction_ = fraction;
        BlockSize_ = blockSize;
        // Camp_, Faction_ and BlockSize_ are already stored at this point, but the empty path then
        // overwrites BlockSize_ with 42x42.
        if (camp == e_Camp.Empty)
        {
            UpdateEmptyCamp();
            return;
        }
        else
        {
            // The overlay starts hidden; only the 44x44 and 42x42 sizes re-enable it, so 17x17 and
            // 10x10 cells show the background alone.
            FactionSprite_.gameObject.SetActive(false);
        }

        string strFactionSpriteName = string.Empty;
        switch (fraction)
        {
            case e_Faction.Air:
                SpriteName = "green";
                strFactionSpriteName = "green";
                break;
            case e_Faction.Earth:
                SpriteName = "brown";
                strFactionSpriteName = "brown";
                break;
            case e_Faction.Water:
                SpriteName = "blue";
                strFactionSpriteName = "blue";
                break;
            case e_Faction.Fire:
                SpriteName = "red";
                strFactionSpriteName = "red";
                break;
            default:
                break;
        }

        switch (camp)
        {
            case e_Camp.Red:
                SpriteName += "1";
                strFactionSpriteName += "1";
                break;
            case e_Camp.Blue:
                SpriteName += "2";
                strFactionSpriteName += "2";
                break;
            default:
                break;
        }

        switch (blockSize)
        {
            case e_BlockSize.Size_44x44:
                SpriteName += "_44x44";
                FactionSprite_.gameObject.SetActive(true);
                FactionSprite_.spriteName = strFactionSpriteName;
                break;
            case e_BlockSize.Size_42x42:
                SpriteName += "_42x42";
                FactionSprite_.gameObject.SetActive(true);
                FactionSprite_.spriteName = strFactionSpriteName;
                break;
            case e_BlockSize.Size_17x17:
                SpriteName += "_17x17";
                break;
            case e_BlockSize.Size_10x10:
                SpriteName += "_10x10";
                break;
            default:
                break;
        }

        FactionSprite_.MakePixelPerfect();

        Sprite_.spriteName = SpriteName;
        Sprite_.MakePixelPerfect();

        // This hides the freeze tip image but leaves FreezeType_ as it was.
        FreezeTip_.gameObject.SetActive(false);

        // Only 42x42 is stretched; other sizes keep their pixel-perfect sprite size, which
        // GetWidth and GetHeight then report.
        if (BlockSize_ == e_BlockSize.Size_42x42)
        {
            Sprite_.width = BlockDefine.BlockWidth;
            Sprite_.height = BlockDefine.BlockHeight;
        }

        // Restores full opacity in case SetBGAlpha dimmed the background earlier.
        SetBGAlpha(1);
    }

    void ShowShineEffect(bool isShow)
    {
        if (ShineEffect_ != null)
        {
            ShineEffect_.SetActive(isShow);
        }
    }

    /// <summary>
    /// An empty start block keeps its stored camp and shows the tag only when the argument matches
    /// it, ignoring bShowTag. Other cells store the new camp, restyle the tag for a non-empty camp,
    /// and then let bShowTag decide visibility.
    /// </summary>
    public void SetPlaceable(e_Camp placeableCamp, bool bShowTag)
    {
        if (IsStartBlock_ && Camp_ == e_Camp.Empty)
        {
            gameObject.SetActive(true);
            if (PlaceableCamp_ == placeableCamp)
            {
                Tag_.gameObject.SetActive(true);
                ShowShineEffect(true);
            }
            else
            {
                Tag_.gameObject.SetActive(false);
                ShowShineEffect(false);
            }
        }
        else
        {
            PlaceableCamp_ = placeableCamp;

            if (placeableCamp != e_Camp.Empty)
            {
                Tag_.gameObject.SetActive(true);
                ShowShineEffect(true);
                SetTagSprite(placeableCamp);
            }
            else
            {
                Tag_.gameObject.SetActive(false);
                ShowShineEffect(false);
            }
            
            // This overrides the visibility set just above, so in this branch the final state of
            // the tag and effect always follows bShowTag.
            Tag_.gameObject.SetActive(bShowTag);
            ShowShineEffect(bShowTag);
        }        
    }

    /// <summary>
    /// The tag for the local player's camp is made fully transparent and signalled by a lazily
    /// created shine effect. The opponent's tag is opaque, with the effect hidden.
    /// </summary>
    public void SetTagSprite(e_Camp camp)
    {
        if (camp == BattleActorManager.Instance.GetSelfCamp())
        {
            Tag_.color = new Color(1f, 1f, 1f, 0);
            Tag_.spriteName = "icon_fangai_ziji";
            if (ShineEffect_ == null)
            {
                ShineEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_pieceDown");
            }

            ShineEffect_.SetActive(true);

        }
        else
        {
            Tag_.color = new Color(1f, 1f, 1f, 1);
            Tag_.spriteName = "icon_fangai_duifang";

            if (ShineEffect_ != null)
            {
                ShineEffect_.SetActive(false);
            }
        }

        Tag_.MakePixelPerfect();
        if (IsStartBlock_)
        {
            // A start block shows its tag only while available and when its placeable camp is the
            // camp whose turn it is.
            Tag_.gameObject.SetActive(IsAvailble_ && PlaceableCamp_ == BattleActorManager.Instance.GetCurTurn());
        }
    }

    public bool IsPlaceable(e_Camp camp)
    {
        return PlaceableCamp_ == camp;
    }

    public void SetAvailble(bool bAvaible)
    {
        IsAvailble_ = bAvaible;
    }

    public bool IsAvailble()
    {
        return IsAvailble_;
    }

    public void SetStartBlock(bool bflag)
    {
        IsStartBlock_ = bflag;
    }

    public bool IsStartBlock()
    {
        return IsStartBlock_;
    }

    public e_Camp GetPlaceableCamp()
    {
        return PlaceableCamp_;
    }

    public int GetWidth()
    {
        if (BlockSize_ == e_BlockSize.Size_42x42)
        {
            return BlockDefine.BlockWidth;
        }
        else
        {
            return Sprite_.width;
        }
    }

    public int GetHeight()
    {
        if (BlockSize_ == e_BlockSize.Size_42x42)
        {
            return BlockDefine.BlockHeight;

        }
        else
        {
            return Sprite_.height;
        }
    }

    public BlockCoordinate GetCoordinate()
    {
        return Coord_;
    }

    public bool IsCoordEqual(int nRow, int nColumn)
    {
        return Coord_.IsEqual(nRow, nColumn);
    }

    public bool IsEmpty()
    {
        return e_Camp.Empty == Camp_;
    }

    public e_Camp GetCamp()
    {
        return Camp_;
    }

    /// <summary>
    /// The coordinate is kept, so UpdateCamp redraws the correct checkerboard tile. Faction_ is
    /// carried over, while tag, shine, start flag, availability and placeable camp are cleared.
    /// </summary>
    public void ResetForNextBoard()
    {
        UpdateCamp(e_Camp.Empty, e_BlockSize.Size_42x42, Faction_);
        Tag_.gameObject.SetActive(false);
        ShowShineEffect(false);
        IsStartBlock_ = false;
        IsAvailble_ = true;
        PlaceableCamp_ = e_Camp.Empty;
    }

    public e_FreezeType GetFreezeType()
    {
        return FreezeType_;
    }

    /// <summary>
    /// Each freeze value swaps the background and sets up the tip; values outside the three cases
    /// only change the stored type.
    /// </summary>
    public void SetFreezeType(e_FreezeType freezeType)
    {
        FreezeType_ = freezeType;

        switch (FreezeType_)
        {
            case e_FreezeType.RedUnavailable:
                Sprite_.spriteName = "icon_fangai_red";
                FreezeTip_.gameObject.SetActive(true);
                FreezeTip_.spriteName = "icon_fangai_duifang";
                break;
            case e_FreezeType.BlueUnavailable:
                Sprite_.spriteName = "icon_fangai_blue";
                FreezeTip_.gameObject.SetActive(true);
                FreezeTip_.spriteName = "icon_fangai_ziji";
                break;
            case e_FreezeType.BothUnavailable:
                FreezeTip_.gameObject.SetActive(false);
                Sprite_.spriteName = "icon_dongjie";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Worked example: RedUnavailable asked about Blue falls through to false, while
    /// BothUnavailable is true for any camp.
    /// </summary>
    public bool IsFreezeForCurCamp(e_Camp camp)
    {
        switch (FreezeType_)
        {
            case e_FreezeType.BothUnavailable:
                return true;
               
            case e_FreezeType.RedUnavailable:
                if (camp == e_Camp.Red)
                    return true;
                break;
            case e_FreezeType.BlueUnavailable:
                if (camp == e_Camp.Blue)
                    return true;
                break;            
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Besides setting the tag's opacity, this always hides the shine effect.
    /// </summary>
    public void SetTagAlpha(float value)
    {
        Tag_.color = new Color(1f, 1f, 1f, value);
        if (ShineEffect_ != null)
        {
            ShineEffect_.SetActive(false);
        }
    }

    /// <summary>
    /// The effect is created once under the faction overlay. The name only matters at creation, so
    /// until it is destroyed, later calls replay the existing effect. Toggling it off and on
    /// restarts its playback.
    /// </summary>
    public void PlayPlacedEffect(string strEffectName)
    {
        if (PlacedEffect_ == null)
        {
            PlacedEffect_ = UIGlobal.AddUIEffect(FactionSprite_.gameObject, strEffectName);
        }
        PlacedEffect_.SetActive(false);
        PlacedEffect_.SetActive(true);

        // After 1.5 seconds the effect is destroyed; Unity then treats the field as null, so the
        // next call creates a new effect.
        Invoke("DeletePlacedEffect", 1.5f);
    }

    void DeletePlacedEffect()
    {
        DestroyImmediate(PlacedEffect_);
    }

    public void SetBGAlpha(float alpha)
    {        
        Sprite_.color = new Color(1f, 1f, 1f, alpha);
    }

    public void SetBGSprite(string spriteName)
    {
        Sprite_.spriteName = spriteName;
    }

    public string GetBGSprite()
    {
        return Sprite_.spriteName;
    }

    public UISprite GetTagSprite()
    {
        return Tag_;
    }

    /// <summary>
    /// Does nothing for unavailable start blocks or unless SetShining(true) was called; otherwise
    /// it replaces the tag with the shine effect.
    /// </summary>
    public void ShineTag()
    {
        if (IsStartBlock_ && !IsAvailble_)
        {
            return;
        }
        if (IsShining_)
        {
            if (ShineEffect_ == null)
            {
                ShineEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_pieceDown");
            }
            ShineEffect_.SetActive(true);
            Tag_.gameObject.SetActive(false);
        }
    }

    public void StopShine()
    {
        IsShining_ = false;
        if (ShineEffect_ != null)
        {
            ShineEffect_.SetActive(false);
        }
    }

    public void SetShining(bool shining)
    {
        IsShining_ = shining;
    }

    public bool GetShining()
    {
        return IsShining_;
    }

    public int GetRow()
    {
        return Coord_.Row;
    }

    public int GetColumn()
    {
        return Coord_.Column;
    }    

    /// <summary>
    /// Fixes the draw order: background 31 beneath faction overlay 32, with freeze tip and tag both
    /// on top at 33.
    /// </summary>
    public void ResetBlockDepth()
    {
        Sprite_.depth = 31;
        FactionSprite_.depth = 32;
        FreezeTip_.depth = 33;
        Tag_.depth = 33;
    }

    public void ShowTag(bool isShow)
    {
        Tag_.gameObject.SetActive(isShow);
        ShowShineEffect(isShow);
    }

    /// <summary>
    /// Chooses one of two outline sprites by canPlace, or clears the sprite name when isShow is
    /// false. It hides the faction overlay and freeze tip, and start blocks keep their tag and
    /// effect visible.
    /// </summary>
    public void UpdateGuideCanOrNotPlaceUI(bool canPlace, bool isShow)
    {
        if (isShow)
        {
            Sprite_.spriteName = (canPlace == false) ? "waikuang_gaoliang_hong" : "waikuang_gaoliang_bai";
        }
        else
        {
            Sprite_.spriteName = string.Empty;
        }

        Sprite_.gameObject.SetActive(true);
        FactionSprite_.gameObject.SetActive(false);
        FreezeTip_.gameObject.SetActive(false);

        if (IsStartBlock_)
        {
            Tag_.gameObject.SetActive(true);
            ShowShineEffect(true);
        }
    }

    /// <summary>
    /// Red uses the player's faction and any other camp uses the configured rival faction. The cell
    /// is drawn at 44x44, then a sound and a placement effect play. For example, Fire gives
    /// "SE_pieceburn01", Earth 02, Air 03 and Water 04.
    /// </summary>
    public void UpdateGuideUIImmediately(e_Camp camp)
    {
        e_Faction Faction = GameConfig.Instance.GetGuideBattleRivalFaction();
        if (camp == e_Camp.Red)
        {
            Faction = Player.Instance.GetFaction();
        }
        UpdateCamp(camp, e_BlockSize.Size_44x44, Faction);
        UIGlobal.PlayUISound("SFX_Block01", false);
        string strPlacedEffectName = "SE_pieceburn";
        switch (Faction_)
        {
            case e_Faction.Earth:
                strPlacedEffectName += "02";
                break;
            case e_Faction.Air:
                strPlacedEffectName += "03";
                break;
            case e_Faction.Water:
                strPlacedEffectName += "04";
                break;
            case e_Faction.Fire:
                strPlacedEffectName += "01";
                break;
            default:
                break;
        }
        PlayPlacedEffect(strPlacedEffectName);
    }
}
