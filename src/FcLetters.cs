/*
 * Lays out the tiles of the current word and judges the player's answer. When word changes, Update
 * resizes the visible slots and the tile children, scatters the tiles at random spots and resets
 * the slot selection. A click puts a tile in the first empty slot, marks it right or wrong against
 * that slot's character and sends it there. Once every slot holds a landed tile, a correct word
 * sends all tiles to the proposal area and raises OnCorrect, and later OnComplete. A wrong word
 * scatters the tiles that are not right and raises OnDrope. The callbacks only set flags, so these
 * actions run in the next Update.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class FcLetters : MonoBehaviour
{
    public delegate void EventAction();
    public delegate void ActivateNewSlotHandler(int slotID);
    public delegate void SlotEffect(int slotID, Current cur);

    public event EventAction OnDrope;
    public event EventAction OnCorrect;
    public event EventAction OnComplete;        
    /// <summary>
    /// Static events are shared by all instances. onActivateSlot receives the next empty slot
    /// index, or -1 when none is left.
    /// </summary>
    public static event ActivateNewSlotHandler onActivateSlot;    
    public static event SlotEffect onSlotEffect;

    public bool randomize;
    public bool dropUncorrect;
    public bool dropToProposal;

    public GameObject prefabLetter;
    public UIWidget searchRect;

    public Transform dropToContainer;
    public Transform dropToRect;

    public UI2DSprite[] slots = new UI2DSprite[0];
    
    /// <summary>
    /// select[i] is the tile placed in slot i, or null. It is rebuilt at the word's length each
    /// time the tiles are scattered.
    /// </summary>
    [HideInInspector]
    public FcLetter[] select;
    
    public string word = string.Empty;
    /// <summary>
    /// Last word laid out; Update compares word with it to spot a new word.
    /// </summary>
    private string word_ = string.Empty;

    /// <summary>
    /// Positions of scattered tiles, used to keep new random spots apart.
    /// </summary>
    public List<Vector3> _charsPos = new List<Vector3>();
    
    private int drops_;

    void Start()
    {
        if (onActivateSlot != null)
        {
            onActivateSlot(0);
        } 
    }

    void Update()
    {

        if (word_!=word)
        {
            
            
            word_ = word;

            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].enabled = i<word.Length;
                slots[i].GetComponentInChildren<UILabel>().enabled = i < word.Length;
            }


            // Surplus tiles are destroyed from the last index down. Destroy takes effect at the
            // end of the frame, so the children are still counted this frame, but UpdateRandom
            // reads only the first word.Length of them.
            if (transform.childCount > word.Length)
            {
                for (int i = transform.childCount - 1; i >= word.Length; i--)
                {
                    GameObject child = transform.GetChild(i).gameObject;
                    FcLetter script = child.GetComponent<FcLetter>();

                    if (script != null)
                    {
                        script.OnMyClick -= OnLetterClick;
                        script.OnMyComplete -= OnLetterComplete;
                        script.OnMyDroped -= OnLetterDroped;
                    }

                    Destroy(child);
                   
                }                
            }
            else if (transform.childCount < word.Length)
            {
                // After a correct word, DropToProposal has moved every tile to dropToContainer, so
                // the next word gets a full set of new tiles here.
                for (int i = transform.childCount; i < word.Length; i++)
                {
                    GameObject child = NGUITools.AddChild(gameObject, prefabLetter);
                    
                    FcLetter script = child.GetComponent<FcLetter>();
                    script.OnMyClick += OnLetterClick;
                    script.OnMyComplete += OnLetterComplete;
                    script.OnMyDroped += OnLetterDroped;
                }
            }
            
            randomize = true;
        }

        
        if (randomize)
        {
            randomize = false;
            UpdateRandom();
            select = new FcLetter[word.Length];
        }
        
        if (dropUncorrect)
        {
            dropUncorrect = false;
            DropUncorrect();
            // Each flag is cleared before its action, and the action runs before its event is
            // raised.
            if (OnDrope != null)
            {
                OnDrope();
            }
        }

        if (dropToProposal)
        {
            dropToProposal = false;
            DropToProposal();
            if (OnCorrect != null)
            {
                OnCorrect();
            }          
        }
    }

    private void UpdateRandom()
    {
        for (int i = 0; i < word.Length; i++)
        {
            Transform child = transform.GetChild(i);
            FcLetter script = child.GetComponent<FcLetter>();
            // Tiles take the word's characters in order, and only their random positions hide the
            // answer. In easy mode each slot also shows its character.
            script.label.text = word.Substring(i, 1);
            script.current = Current.none;

            if (FcData.mode == FcData.Mode.easy)
            {
                slots[i].GetComponentInChildren<UILabel>().text = word.Substring(i, 1);
            }                        
            
            child.transform.localPosition = GetRandomPosition();
        }
    }

    private bool MayUseThisPos(Vector3 vec)
    {
        foreach (Vector3 point in _charsPos)
        {
            // Two spots clash when they are under 90 units apart on both axes. From a recorded
            // (0,0), the spot (50,100) is accepted because its y gap is 100.
            if(Mathf.Abs(point.x - vec.x) < 90 && Mathf.Abs(point.y - vec.y) < 90)
            {
                return false;
            }
        }
        // An accepted position is recorded until its letter goes into a slot or the word is completed.
        _charsPos.Add(vec);
        return true;
    }

    private Vector3 GetRandomPosition(int depth = 0)
    {        
        Vector3 pos = Vector3.zero;
        // Example: searchRect at (0,0) with width 400 gives x from -200 to 200.
        pos.x = searchRect.transform.localPosition.x + UnityEngine.Random.Range(-0.5F, 0.5F)*searchRect.width;       
        pos.y = searchRect.transform.localPosition.y + UnityEngine.Random.Range(-0.5F, 0.5F)*searchRect.height;
        
        depth++;

        // On the 21st try, a rejected candidate is returned anyway, overlapping and not recorded.
        if(MayUseThisPos(pos) || depth > 20)
        {
            return pos;
        }

        return GetRandomPosition(depth);
    }

    private void OnLetterClick(FcLetter _letter)
    {
        int index = GetIndexSlot(_letter);

        if (index == -1)
        {
            index = GetEmptySlot();
            select[index] = _letter;
            // The spot the tile leaves is freed for later scatters. Unity's Vector3 equality
            // tolerates tiny differences.
            _charsPos.RemoveAll(p => p == _letter.transform.localPosition);

            // Right or wrong is judged per slot: the tile's character must equal the word's
            // character at the slot it goes to.
            if (word.Substring(index, 1) == _letter.label.text)
            {
                _letter.current = Current.current;
                Debug.Log("Right");
                SoundManager.PlaySFX("Stamp_sound");
                Debug.Log("let pos "+ _letter.transform.position);
                ComboController._instance.CorrectLetter(_letter);
            }
            else
            {
                _letter.current = Current.error;
                Debug.Log("Error");
                SoundManager.PlaySFX("Water");
                ComboController._instance.LoseLetter();
            }
            _letter.MoveTo(slots[index].transform.localPosition);
            
        }
        else
        {
            // A placed tile that is clicked again leaves its slot and is scattered. Right tiles
            // turn off their collider once marked, so this mostly applies to wrong ones.
            select[index] = null;
            _letter.current = Current.none;
            _letter.MoveTo(GetRandomPosition());
        }

    }

    private void OnLetterComplete(FcLetter _letter)
    {
        Debug.Log("OnLetterComplete " + _letter.transform.position + " sel L " + _letter.current );
        string result = string.Empty;

        // Runs whenever a move that is not a drop to the proposal area ends, including a tile sent
        // back. For such a tile GetIndexSlot gives -1.
        if (onActivateSlot != null)
        {
            onActivateSlot(GetEmptySlot());
        }

        if (onSlotEffect != null)
        {
            onSlotEffect(GetIndexSlot(_letter), _letter.current);
        }
           

        // The word is judged only when every slot holds a tile whose move has finished; otherwise
        // judging waits for the next landing.
        for (int i = 0; i < select.Length; i++)
        {
            if (select[i] == null || !select[i].tweenComplete)
            {
                return;
            }
            result += select[i].label.text;
        }

       

        
        if (result == word)
        {
            // level complete combo effect
            for (int i = 0; i < select.Length; i++)
            {
                if (onSlotEffect!=null)
                {
                    onSlotEffect(i, Current.win);
                }
            }
            //clean pos list
            _charsPos = new List<Vector3>();
            dropToProposal = true;
        }
        else
        {
            dropUncorrect = true;
        }
    }

    private void OnLetterDroped(FcLetter _letter)
    {
        // OnComplete fires once, when the last tile heading to the proposal area arrives and the
        // count reaches 0.
        drops_--;
       
        if (drops_ == 0 && OnComplete != null)
        {
            OnComplete();
        }
    }

    #region Select Tools

    private int GetIndexSlot(FcLetter _letter)
    {
        for (int i = 0; i < select.Length; i++)
        {
            if (select[i] == _letter)
            {
                return i;
            }
        }
        return -1;
    }

    private int GetEmptySlot()
    {
        for (int i = 0; i < select.Length; i++)
        {
            if (select[i] == null)
            {
                return i;
            }
        }
        return -1;
    }

    #endregion

    private void DropUncorrect()
    {
        for (int i = 0; i < select.Length; i++)
        {
            if (select[i] != null && select[i].current != Current.current)
            {
                select[i].current = Current.none;
                select[i].MoveTo( GetRandomPosition() );
                select[i] = null;
            }
        }
    }

    private void DropToProposal()
    {
        drops_ = 0;

        // Walks backwards because reparenting removes each tile from this transform's children.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            FcLetter letter = transform.GetChild(i).GetComponent<FcLetter>();

            if (letter != null)
            {
                letter.current = Current.current;
                letter.transform.parent = dropToContainer;
                letter.transform.localScale = Vector3.one;

                letter.toProposal = true;
                letter.collider.enabled = false;

                letter.MoveTo(dropToRect.localPosition);

                drops_++;
            }
        }

        for (int i = 0; i < select.Length; i++)
        {
            select[i] = null;
        }

    }
}
