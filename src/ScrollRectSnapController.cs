using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Sits on a carousel's content (the world carousel, or a level list's "Holder"). Every active child
/// is an element with a snap position: the content x that centres it. The focused element gets
/// sorting order 4 and raycasts, its neighbours order 3 without raycasts, and only those three are
/// shown. Update moves the content towards newLerpPosition.
/// </summary>
public class ScrollRectSnapController : MonoBehaviour
{
    public List<GameObject> listOfElements = new List<GameObject>();
    public List<float> snapPositions = new List<float>();
    public int currentElement;
    public Vector3 newLerpPosition;
    public int nativeAdIndex;               //index of the native ad slot among the elements
    public float snapSpeed = 3000f;

    void Awake()
    {
        SetScrollRect();
    }

    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, newLerpPosition, snapSpeed * Time.deltaTime);
    }

    public void SetScrollRect()
    {
        listOfElements.Clear();
        snapPositions.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                listOfElements.Add(transform.GetChild(i).gameObject);
                snapPositions.Add(-transform.GetChild(i).localPosition.x);
            }
        }
    }

    public void SetVisibleElements()
    {
        for (int i = 0; i < listOfElements.Count; i++)
        {
            listOfElements[i].GetComponent<Canvas>().enabled = Mathf.Abs(i - currentElement) <= 1;
        }
    }

    public void ForwardButtonPressed()
    {
        if (currentElement < listOfElements.Count - 1)
        {
            FocusElement(currentElement + 1);
        }
    }

    public void BackwardButtonPressed()
    {
        if (currentElement > 0)
        {
            FocusElement(currentElement - 1);
        }
    }

    public void SetLerpPositionToClosestSnapPoint()
    {
        int closest = 0;

        for (int i = 1; i < snapPositions.Count; i++)
        {
            if (Mathf.Abs(snapPositions[i] - transform.localPosition.x) < Mathf.Abs(snapPositions[closest] - transform.localPosition.x))
            {
                closest = i;
            }
        }

        FocusElement(closest);
    }

    void FocusElement(int element)
    {
        currentElement = element;
        newLerpPosition = new Vector3(snapPositions[element], 0f, 0f);

        for (int i = 0; i < listOfElements.Count; i++)
        {
            listOfElements[i].GetComponent<Canvas>().overrideSorting = Mathf.Abs(i - element) <= 1;
            listOfElements[i].GetComponent<Canvas>().sortingOrder = i == element ? 4 : 3;
            listOfElements[i].GetComponent<GraphicRaycaster>().enabled = i == element;
        }

        SetVisibleElements();
    }
}
