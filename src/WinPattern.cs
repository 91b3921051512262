/*
 * Cycles highlights over a 5 by 5 UIGrid whose 25 children are taken in row order, index = row * 5
 * + column. Four coroutines form a loop, each starting the next as it ends: rows, then columns,
 * then both diagonals, then corners with the centre, then rows again without end. Each pattern
 * lights five cells for mSpeed seconds and then turns them off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WinPattern : MonoBehaviour {

    public UIGrid mGrid;
    /// <summary>
    /// Seconds each pattern stays lit.
    /// </summary>
    public float mSpeed = 1.0f;
	
    // Use this for initialization
    void Start () {
        StartCoroutine("animateRows");
    }
    
    // Update is called once per frame
    void Update () {
    
    }
    
    private void animate(){
        
    }
    
    IEnumerator animateRows() {
        int count = 5;
        int increment = 1;
        
        for (int i = 0; i < count; i ++) {
            // Row i starts at i * 5 and steps by 1, so row 2 is cells 10 to 14.
            int start = (i * 5);
            List<GameObject> items = getElements(start,increment,mGrid);
            highlightElements(items,true);
            yield return new WaitForSeconds(mSpeed);
            highlightElements(items,false);
        }
         StartCoroutine("animateColumns");
        
    }
    
    IEnumerator animateColumns() {
        int count = 5;
        int increment = 5;
        
        for (int i = 0; i < count; i ++) {
            // Column i steps by 5, so column 1 is cells 1, 6, 11, 16 and 21.
            int start = (i);
            List<GameObject> items = getElements(start,increment,mGrid);
            highlightElements(items,true);
            yield return new WaitForSeconds(mSpeed);
            highlightElements(items,false);
        }
        StartCoroutine("animateDiagonals");
    
        
    }
    
    IEnumerator animateDiagonals() {
        
        // Step 6 from 0 gives 0, 6, 12, 18, 24; the second pass, step 4 from 4, gives 4, 8, 12,
        // 16, 20.
        int increment = 6;
        int start = 0;
        List<GameObject> items  = getElements(start,increment,mGrid);
        highlightElements(items,true);
        
        yield return new WaitForSeconds(mSpeed);
        highlightElements(items,false);
        
        
        increment = 4;
        start = 4;
        items  = getElements(start,increment,mGrid);
        highlightElements(items,true);
        
        yield return new WaitForSeconds(mSpeed);
        highlightElements(items,false);
         
       StartCoroutine("animateCorners");
    
        
    }
    
     IEnumerator animateCorners() {
         
         // The four corners plus the centre cell 12.
         int[] pattern = {0, 4, 12, 20, 24};
         
         List<GameObject> items  = new List<GameObject>();
         
         for(int k = 0; k < pattern.Length; k ++){
             GameObject go = mGrid.GetChild(pattern[k]).gameObject;
             items.Add(go);
         }
         
         highlightElements(items,true);
         yield return new WaitForSeconds(mSpeed);
         highlightElements(items,false);
         
         StartCoroutine("animateRows");
     }
    
    /// <summary>
    /// Touches only the first five items, each of which needs a child named highlight.
    /// </summary>
    private void highlightElements(List<GameObject> items,bool isHighlight){
        
        for(int i = 0; i < 5; i ++){
            
            GameObject item = items[i];
            if(isHighlight){
                item.transform.FindChild("highlight").gameObject.SetActive(true);
            }else{
                item.transform.FindChild("highlight").gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Collects five children starting at index and adding increment each time; the last one, index
    /// + 4 * increment, must exist in the grid.
    /// </summary>
    private List<GameObject>  getElements(int index,int increment,UIGrid grid){
        
        int count = 0;
        
        List<GameObject> items = new List<GameObject>();
        
       while(count < 5)
       {
           
           GameObject item = grid.GetChild(index).gameObject;
           items.Add(item);
           count ++;
           index += increment;
       }
        
        
        return items;
    }
}
