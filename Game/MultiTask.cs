/*
 * Tutorial task that groups the TutorialTask components on a container's direct children,
 * entering, ticking and finishing them together, and completes when all of them report finished.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MultiTask : TutorialTask
    {
        private List<TutorialTask> subtasks = new List<TutorialTask>();
        public Transform container;

        public override void Enter()
        {
            if (container == null)
            {
                // Defaults to the task's own transform; only its direct children are scanned.
                container = transform;
            }

            foreach (Transform tr in container)
            {
                var task = tr.GetComponent<TutorialTask>();
                if (task)
                {
                    subtasks.Add(task);
                }
            }
            base.Enter();
            foreach (var task in subtasks)
            {
                task.Enter();
            }
        }

        public override void Tick()
        {
            base.Tick();
            subtasks.ForEach(x => x.Tick());
            if (subtasks.All(x=> x.finished))
            {
                Done();
            }
        }

        public override void Done()
        {
            base.Done();
            // Finishing the group also calls Done on every subtask, including ones already
            // finished.
            subtasks.ForEach(x => x.Done());
        }
    }
