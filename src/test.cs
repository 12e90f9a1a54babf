using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TestList
{
    /// <summary>
    /// Unity's serializer does not handle nested lists, so this field is not saved or shown in the
    /// Inspector.
    /// </summary>
    public List<List<int>> tesztlist3d;
}

public class test : MonoBehaviour
{
    public List<TestList> testList;


    void Awake()
    {
        testList = new List<TestList>();

        testList.Add(new TestList());
        testList.Add(new TestList());

        // Only the first entry gets an inner list; the second TestList keeps a null tesztlist3d.
        testList[0].tesztlist3d = new List<List<int>>();
        testList[0].tesztlist3d.Add(new List<int>());
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
