/*
 * One letter tile of the puzzle. Its state, current, sets its colour, and each change to current
 * disables its collider and spawns a score effect. Update reapplies the look only when the state
 * changes. MoveTo tweens the tile. When the tween reports completion, the tile raises the
 * completed event, or, when bound for the proposal area, raises the dropped event and destroys
 * itself. A press raises the click event.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcLetter : MonoBehaviour
{
    public delegate void EventAction(FcLetter _letter);

    public event EventAction OnMyClick;
    public event EventAction OnMyComplete;
    public event EventAction OnMyDroped;

    public UILabel label;

    [HideInInspector]
    public Current current;

    [HideInInspector]
    public bool toProposal;

    [HideInInspector]
    public bool tweenComplete;

    public Color colorNone;
    public Color colorError;
    public Color colorCurrect;

    public Transform ScoreFx;

    void Start()
    {
        SetLetterColor();
    }



    /// <summary>
    /// Last state applied by SetLetterColor. Comparing against it keeps the colour and score effect
    /// from repeating every frame.
    /// </summary>
    Current tstate;
    void Update()
    {
        if (tstate == current)
        {
            return;
        }

        tstate = current;

        SetLetterColor();
    }

    private void SetLetterColor()
    {
        switch (current)
        {
            case Current.none:
                if (FcData.mode == FcData.Mode.easy)
                {
                    // In easy mode an unplaced letter is drawn at 0.8 alpha with an outline.
                    label.color = new Color(colorNone.r, colorNone.g, colorNone.b, 0.8f);
                    label.effectStyle = UILabel.Effect.Outline;
                }
                else
                {
                    label.color = colorNone;
                    label.effectStyle = UILabel.Effect.None;
                }
                break;
            case Current.current:
                label.color = colorCurrect;
                collider.enabled = false;
                CreateScore();
                break;
            case Current.error:
                label.color = colorError;
                break;
        }
    }

    public void MoveTo(Vector3 _position)
    {
        tweenComplete = false;

        TweenPosition tp = GetComponent<TweenPosition>();

        // The tween restarts from the tile's present local position, so a move begun mid-tween
        // continues from where the tile is.
        tp.from = transform.localPosition;
        tp.to = _position;

        tp.ResetToBeginning();
        tp.SetStartToCurrentValue();
        tp.PlayForward();
    }


    public void OnTweenComplete()
    {
        // FcLetters reads tweenComplete to wait until every placed tile has landed.
        tweenComplete = true;

        if (toProposal)
        {
            if (OnMyDroped != null)
            {
                OnMyDroped(this);
            }
            Destroy(gameObject);
        }
        else
        {
            if (OnMyComplete != null)
            {
                OnMyComplete(this);
            }
        }
    }

    void CreateScore()
    {
        Debug.Log("CreateScore");

        ScoreFx scoreFx = PathologicalGames.PoolManager.Pools[PoolNames.Effects.ToString()].Spawn(ScoreFx).GetComponent<ScoreFx>();

        if (scoreFx == null)
        {
            Debug.LogError("ERORR NOT FOUND ParticlesFromPool");
            return;
        }

        // The effect goes under the tile's grandparent at the tile's world position, so it is not
        // destroyed with the tile.
        TormenexTools.SetToParent(scoreFx.gameObject, transform.parent.parent);
        scoreFx.transform.position = transform.position;
        scoreFx.Play();    
    }
    

    void OnPress(bool isPress)
    {
        // Only the press, not the release, raises OnMyClick.
        if (isPress)
        {
            Debug.Log("OnClick:" + gameObject);
            if (OnMyClick != null)
            {
                OnMyClick(this);
            }   
        }

    }

    void OnDestroy()
    {
        // Clearing the events drops every subscriber's reference when the tile is destroyed.
        OnMyClick = null;
        OnMyComplete = null;
        OnMyDroped = null;
    }
}
