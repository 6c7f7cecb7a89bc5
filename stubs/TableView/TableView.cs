// Stand-in for the TableView UI plug-in (TableView, TableViewCell, ITableViewDataSource): a table that asks
// its data source for the number of rows, their heights and their cells, keeps the cells under its
// object in row order, puts cells it lets go of aside for reuse, and tells which row was clicked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public interface ITableViewDataSource
{
    int GetNumberOfCellsInTableView(TableView tableView);
    float GetHeightForCellIndexInTableView(TableView tableView, int index);
    TableViewCell GetCellForIndexInTableView(TableView tableView, int index);
}

public class TableViewCell : MonoBehaviour, IPointerClickHandler
{
    /// <summary>Cells of one prefab share it, so a cell put aside can serve the same prefab again.</summary>
    public virtual string ReuseIdentifier { get { return GetType().Name; } }

    /// <summary>Called when the table puts the cell aside.</summary>
    public virtual void Clean() { }

    /// <summary>Asks the table to measure its rows again (the cell's size depends on something that changed).</summary>
    protected void RequireDimensionUpdate()
    {
        TableView table = GetComponentInParent<TableView>();
        if (table != null) table.ReloadData();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        TableView table = GetComponentInParent<TableView>();
        if (table != null) table.SelectCell(this);
    }
}

public class TableView : MonoBehaviour
{
    public enum ScrollAnchor { Top, Bottom }

    public enum CellAnchor { Top, Center, Bottom }

    private readonly List<TableViewCell> m_Cells = new List<TableViewCell>();
    private readonly List<float> m_Heights = new List<float>();
    private readonly List<TableViewCell> m_Reusable = new List<TableViewCell>();

    public ITableViewDataSource DataSource { get; set; }
    public ScrollAnchor ScrollingStartingOrder { get; set; }
    public event Action<int> OnCellSelected;

    /// <summary>The row last focused on, and where it is held in view.</summary>
    private int m_FocusedIndex = -1;
    private CellAnchor m_FocusedAnchor;

    public float ContentWidth
    {
        get { RectTransform rectTransform = transform as RectTransform; return rectTransform != null ? rectTransform.rect.width : 0f; }
    }

    public void Init()
    {
        m_FocusedIndex = -1;
    }

    public void ReloadData()
    {
        for (int i = m_Cells.Count - 1; i >= 0; i--) PutAside(i);
        int count = DataSource == null ? 0 : DataSource.GetNumberOfCellsInTableView(this);
        for (int i = 0; i < count; i++) InsertCellAtIndex(i);
    }

    public void InsertCellAtIndex(int index)
    {
        m_Heights.Insert(index, DataSource.GetHeightForCellIndexInTableView(this, index));
        TableViewCell cell = DataSource.GetCellForIndexInTableView(this, index);
        m_Reusable.Remove(cell);
        cell.transform.SetParent(transform, false);
        cell.transform.SetSiblingIndex(index);
        cell.gameObject.SetActive(true);
        m_Cells.Insert(index, cell);
    }

    public void RemoveCellAtIndex(int index)
    {
        if (index >= 0 && index < m_Cells.Count) PutAside(index);
    }

    public void FocusOnCellAtIndex(int index, CellAnchor anchor, bool animated)
    {
        m_FocusedIndex = index;
        m_FocusedAnchor = anchor;
    }

    public void InsertCellAtIndexAndFocusOnIt(int index, CellAnchor anchor, bool animated)
    {
        InsertCellAtIndex(index);
        FocusOnCellAtIndex(index, anchor, animated);
    }

    public TableViewCell GetReusableCell(string reuseIdentifier)
    {
        TableViewCell cell = m_Reusable.Find(c => c != null && c.ReuseIdentifier == reuseIdentifier);
        m_Reusable.Remove(cell);
        return cell;
    }

    internal void SelectCell(TableViewCell cell)
    {
        int index = m_Cells.IndexOf(cell);
        if (index >= 0) OnCellSelected?.Invoke(index);
    }

    private void PutAside(int index)
    {
        TableViewCell cell = m_Cells[index];
        m_Cells.RemoveAt(index);
        m_Heights.RemoveAt(index);
        if (cell == null) return;
        cell.Clean();
        cell.gameObject.SetActive(false);
        m_Reusable.Add(cell);
    }
}
