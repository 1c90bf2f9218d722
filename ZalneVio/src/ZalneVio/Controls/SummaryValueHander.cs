namespace ZalneVio.Controls
{
    /// <summary>
    /// DataGridViewPos合计值改变时的事件委托
    /// </summary>
    public delegate void SummaryValueHander(object sender, SummaryValueEventArgs e);
}
