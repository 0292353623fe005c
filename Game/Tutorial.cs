/*
 * Runs a linear tutorial made of child TutorialTask objects: Start collects and orders them, Enter
 * begins at the first, and each task's done or fallback events move the index forward or back.
 * Update ticks only the current task, and finishing the last task records completion in
 * PlayerPrefs, so later Enter calls do nothing unless forced.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class Tutorial : Singleton<Tutorial>
{
    public UISlider progressBar;
    public UIButton quitButton;
    public UIButton continueButton;
    public bool running;

    public List<TutorialTask> tasks = new List<TutorialTask>();
	public int currentTask = -1;

    void Start()
    {
        foreach (Transform child in transform)
        {
            TutorialTask task = child.GetComponent<TutorialTask>();
            if (task != null)
            {
                tasks.Add(task);
            }
        }
        // Order comes from object names compared as strings, so Task10 sorts before Task2.
        tasks.Sort((TutorialTask x, TutorialTask y) => { return x.name.CompareTo(y.name); });
        tasks.ForEach(x => { x.DoneEvent += Next;});
        tasks.ForEach(x => { x.FallbackEvent += Prev;});
    }

    void Update()
    {
        if(currentTask != -1)
        {
            tasks[currentTask].Tick();
        }
    }

    public void Enter(bool force = false)
    {
        if (force || !PlayerPrefs.HasKey("TutorialDone"))
        {
            currentTask = 0;
            tasks.ForEach(x => {x.Reset();});
            tasks[0].Enter();
            running = true;
        }
    }

    public void Next()
    {
        if (currentTask < tasks.Count - 1)
        {
            tasks[++currentTask].Enter();
        }
        else
        {
            Exit();
        }
    }
    public void Prev()
    {
        tasks[--currentTask].Enter();
    }

    public void Exit()
    {
        currentTask = -1;
        PlayerPrefs.SetInt("TutorialDone", 1);
        running = false;
    }
}
