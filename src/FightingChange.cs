/*
 * Shows a combat-power change as a counting animation. ShowFight fills a queue of in-between
 * values and starts a repeating timer. begin shows and removes one value every 0.1 seconds, and
 * once the queue is empty it switches to action, which hides the object a second later. The flag b
 * links the two timers, so action hides only after begin has finished.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class FightingChange : MonoBehaviour
{
    [SerializeField]
    protected UILabel mFight;
    [SerializeField]
    protected UILabel mAdd;

    private bool bAction;
    private List<string> mStr = new List<string>();
    /// <summary>
    /// mSpeed times 10 sets the step count: 15 steps at 0.1 seconds each give about 1.5 seconds of
    /// counting.
    /// </summary>
    private float mSpeed =  1.5f;
    private float mShow = 1.0f;
    private bool b;

	// Use this for initialization
	void Start () {
        transform.localPosition = new Vector3(292, -292, -2000);
	}
	
    void FixedUpdate()
    {
        if (bAction)
        { 


        }
    }

    public void ShowFight(int _fight,int _old)
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        mAdd.text = string.Empty;
        mFight.text = string.Empty;

        // Both timers are cancelled and the queue is cleared, so a call made during an earlier
        // animation restarts from scratch instead of mixing two sequences.
        CancelInvoke("begin");
        CancelInvoke("action");
        mStr.Clear();
        string s;
        int c = 0;
        // Equal values fall into the "-" branch with c of 0, so every queued value equals _old
        // until the last one.
        if (_fight > _old)
        {
            s = "+";
            c = _fight - _old;
        }
        else
        {
            s = "-";
            c = _old-_fight;
        }
        // Example: _old 100 and _fight 130 give c 30, and step i adds (i+1)*30/15 with the result
        // truncated to int. The queue reads 102, 104 … 128, and the final entry is exactly 130.
        for (int i = 0; i < mSpeed * 10; i++)
        {
            if (i == (mSpeed * 10-1))
            {
                mStr.Add(_fight.ToString());
            }
            else
            {
                string _f = string.Empty;
                if (s.Equals("-"))
                {
                     _f = ((int)(_old - (i + 1) * c / (mSpeed * 10))).ToString();
                }
                else
                {
                    _f = ((int)(_old + (i + 1) * c / (mSpeed * 10))).ToString();
                }

                mStr.Add(_f);
            }

        }
        InvokeRepeating("begin", 0.1f, 0.1f);
        if (s.Equals("-"))
        {
            // For a decrease, each digit gets its own minus prefix. A c of 45 becomes "-4-5", and
            // the label reads "--4-5".
            char[] ps = c.ToString().ToCharArray();
            string str = string.Empty;
            for (int j = 0; j < ps.Length; j++)
            {
                str += "-" + ps[j];
            }
            mAdd.text = string.Format("{0}{1}", s, str);
        }
        else
        {
            mAdd.text = string.Format("{0}{1}", s, c);
        }

    }
    private void begin()
    {
        if (mStr.Count > 0)
        {
            mFight.text = mStr[0];
            mStr.RemoveAt(0);
        }
        else
        {
            b = true;
            CancelInvoke("begin");
            // b is already true when action first runs after 1 second, so that first call cancels
            // the timer and hides the object.
            InvokeRepeating("action", 1.0f, 0.2f);
        }
    }
    private void action()
    {
        if (b)
        {
            CancelInvoke("action");
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
            b = false;
        }
    }
   
	
}
