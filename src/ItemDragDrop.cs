/*
 * Drives dragging a merge item on the board. It keeps boxes from moving, and during guide steps 3
 * and 7 it keeps the item in cell 0 from moving. While an item is dragged, its panel is raised
 * above its neighbours. On release, the tag of the surface under the item decides the outcome:
 * move to an empty cell, merge with an item of the same level, swap with an item of another level,
 * send to the runway, delete, or slide back. The parent and depth saved at drag start are used
 * again at release. Each release path calls DeleteCloneItem, directly or through the move tween,
 * and that resets GameManager.nowDragindex to -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemDragDrop : UIDragDropItem
{
    /// <summary>
    /// Cached on each drag start. The move and release handlers read it, so they rely on a start
    /// having run first.
    /// </summary>
    MergeItem item;
    /// <summary>
    /// The cell the item sat in before the drag. The swap, delete and merge paths use it to reach
    /// the original CellItem.
    /// </summary>
    Transform parent;
    /// <summary>
    /// The panel depth before the +10 lift. It is put back on release for every path except the
    /// guide-locked and box paths, which never lift it.
    /// </summary>
    int depth;

    MergeItem itemClone;

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
        item = this.GetComponent<MergeItem>();

        depth = item.GetComponent<UIPanel>().depth;

        // In guide steps 3 and 7 the item in cell 0 stays put. The same check repeats in move and
        // release, so the item never moves and release only clears drag state.
        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3|| GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    return;
                }
            }
        }

        // Another drag is marked active, so this one records no parent and no lift.
        if (GameManager.Instance.nowDragindex != -1)
        {
            return;
        }
        // Boxes are pinned at their cell origin on start, on every move and on release, so they
        // can never be dragged away.
        if (item.IsBox)
        {
            this.transform.localPosition = Vector3.zero;
            return;
        }
        parent = this.transform.parent;

        item.GetComponent<UIPanel>().depth += 10;


        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDragItemStart, item);

       
    }

    protected override void OnDragDropMove(Vector2 delta)
    {
        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3|| GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    return;
                }
            }
        }
        

        if (item.IsBox)
        {
            this.transform.localPosition = Vector3.zero;
            return;
        }
        base.OnDragDropMove(delta);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        // The end event fires before any branch, so listeners get it even when the drop is then
        // rejected or snapped back.
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDragItemEnd, item);

        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3 || GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    DeleteCloneItem();
                    return;
                }
            }
     
        }


        if (item.IsBox)
        {
            DeleteCloneItem();
            this.transform.localPosition = Vector3.zero;
            return;
        }
        item.GetComponent<UIPanel>().depth = depth;

        // Released over nothing: the item slides back to its cell.
        if (surface == null)
        {
            GameManager.Instance.PlayMergeItemMoveTween(this.transform, Vector3.zero, DeleteCloneItem);
            return;
        }

        // Cell drops work only outside the guide. If the cell is occupied, the parent stays the
        // same and the item just snaps back into its own cell.
        if (surface.tag == GameConfigSelf.CellItemTag && GameManager.Instance.guideView.NowGuideID == 0)
        {

            if (!surface.GetComponent<CellItem>().IsHaveMergeItem())
            {
                this.transform.parent = surface.transform;
            }

            DeleteCloneItem();
            this.transform.localPosition = Vector3.zero;

        }
        else if (surface.tag == GameConfigSelf.MergeItemTag && item.GetCellItem.CellIndex != surface.GetComponent<MergeItem>().GetCellItem.CellIndex)
        {

            // Merging or swapping needs a target that is still draggable and is not a box.
            // Otherwise the dragged item slides home.
            if (surface.GetComponent<MergeItem>().dragItem.enabled&&!surface.GetComponent<MergeItem>().IsBox)
            {
                if (item.mergeItemData.Data.level == surface.GetComponent<MergeItem>().mergeItemData.Data.level)
                {
                    
                    int maxLevel = GameManager.Instance.GetMaxDragonLevel();
                    int nextLevel = item.mergeItemData.Data.level  + 1;
                 
                    // A max level of 0 means no cap. For example, two level-4 items with a max of
                    // 5 give nextLevel 5, so they merge; with a max of 4 the tip shows instead.
                    // Merging also needs module data for level + 1.
                    if (maxLevel == 0 || nextLevel <= maxLevel)
                    {
                        if (ModuleManager.GetMergeItemModule().GetDataByLevel(surface.GetComponent<MergeItem>().mergeItemData.Data.level + 1) != null)
                        {
                            DeleteCloneItem();
                            CoroutineManager.CreateCoroutine(CoroutineManagerType.MergeTween, WaitMergeTween(surface));
                            if (GameManager.Instance.guideView.NowGuideID != 0)
                            {
                                GameManager.Instance.guideView.CloseGuide(GameManager.Instance.guideView.NowGuideID);
                            }

                          
                        }
                        else
                        {
                            GameManager.Instance.PlayMergeItemMoveTween(this.transform, Vector3.zero, DeleteCloneItem);
                            TipsView.ShowTips(GameConfigSelf.Tip_MaxLevel);
                        }
                    }
                    else
                    {
                        GameManager.Instance.PlayMergeItemMoveTween(this.transform, Vector3.zero, DeleteCloneItem);
                        TipsView.ShowTips(GameConfigSelf.Tip_MaxLevel);
                    }


                }
                else
                {
                    // Levels differ, so the items trade cells. This item takes the target's cell,
                    // and the target goes to the saved original parent and tweens to that cell's
                    // origin.
                    this.transform.parent = surface.transform.parent;
                    surface.transform.parent = parent;

                    this.transform.localPosition = Vector3.zero;
                    var tweener = this.transform.GetComponent<UITweener>();
                    tweener.ResetToBeginning();
                    tweener.PlayForward();
                    DeleteCloneItem();
                    GameManager.Instance.PlayMergeItemMoveTween(surface.transform, Vector3.zero, null);

                }
            }
            else
            {
                GameManager.Instance.PlayMergeItemMoveTween(this.transform, Vector3.zero, DeleteCloneItem);
            }
        }
        else if (surface.tag == GameConfigSelf.RunwayEnter)
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRunwayAddItem, item);
            DeleteCloneItem();
            this.transform.localPosition = Vector3.zero;
        }
        else if (surface.tag == GameConfigSelf.DeleteMergeItem)
        {
            DeleteCloneItem();
            EventDispatcher.Instance.InvokeTrigger(EventNameList.DeleteMergeItem, item);
            // The item is detached from the cell it was dragged out of, not from the surface it
            // was dropped on.
            parent.GetComponent<CellItem>().RemoveItem();
        }
        else
        {
            GameManager.Instance.PlayMergeItemMoveTween(this.transform, Vector3.zero, DeleteCloneItem);
        }

       
    }

    /// <summary>
    /// Runs on every release path, so the drag index is cleared even when no clone exists.
    /// </summary>
    private  void DeleteCloneItem()
    {

        if (itemClone != null)
        {
            UnityEngine.Object.Destroy(itemClone.gameObject);
            itemClone = null;
        }
        GameManager.Instance.nowDragindex = -1;
    }

    /// <summary>
    /// Empties the dragged item's original cell, then animates the target. The target's collider is
    /// off for the full 0.5 s (0.3 + 0.2), so it cannot be dropped on or clicked mid-animation. The
    /// level-up (OnMerge) happens between the two tweens, and OnItemMerge fires only after the
    /// collider is back on.
    /// </summary>
    IEnumerator WaitMergeTween(GameObject surface)
    {
        parent.GetComponent<CellItem>().RemoveItem();
        surface.GetComponent<BoxCollider>().enabled = false;
        surface.GetComponent<MergeItem>().PlayMergeTween();
        yield return new WaitForSeconds(0.3f);
        surface.GetComponent<MergeItem>().OnMerge();
        surface.GetComponent<MergeItem>().PlayMergeSuccessTween();
        yield return new WaitForSeconds(0.2f);
        surface.GetComponent<BoxCollider>().enabled = true;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnItemMerge, surface.GetComponent<MergeItem>());
    }
}
