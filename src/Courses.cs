/*
 * Maps numbered child transforms to course entries and shows one course at a time. LoadCourse
 * fills the entries on its first call, hides every course, activates the chosen one and records
 * its index in activeCourse.
 */
using System;
using UnityEngine;

public class Courses : MonoBehaviour
{
    [Serializable]
    public struct Course
    {
        [HideInInspector]
        public Transform course;
        [HideInInspector]
        public Transform startPosition;
        [HideInInspector]
        public Hole hole;
        public int shots;
    }

    public Course[] courses;

    private bool loadedCourses;

    [HideInInspector]
    public int activeCourse;

    public Courses()
    {
    }

    private void LoadCourses()
    {
        //Get the starting position and the hole
        for (int i = 0; i < courses.Length; i++)
        {
            // Entry i is bound to the child named i+1, so courses[0] gets "1"; without such a
            // child, the entry's course, start and hole stay unset.
            Transform t = transform.Find(string.Empty + (i + 1));
            if (t != null)
            {
                courses[i].course = t;
                courses[i].startPosition = t.gameObject.GetComponentInChildren<StartPosition>().transform;
                courses[i].hole = t.gameObject.GetComponentInChildren<Hole>();
            }

        }
        loadedCourses = true;
    }

    public void LoadCourse(int c)
    {
        if (!loadedCourses)
        {
            LoadCourses();
        }

        for (int i = 0; i < courses.Length; i++)
        {
            courses[i].course.gameObject.SetActive(false);
        }

        courses[c].course.gameObject.SetActive(true);
        activeCourse = c;

    }
}
