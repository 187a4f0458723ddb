/*
 * Holds RecPayList and CustomerInfo column names and SQL format strings whose placeholders are
 * filled with string.Format by calling code.
 */
namespace CashFlowManager.Data
{
    /// <summary>
    /// 应收应付单据（RecPayList，RPType 5 应收、6 应付）的字段名与 SQL 格式串，由调用者填值
    /// </summary>
    public static class RevVoucher
    {
        public const string strI应收应付金额 = "AllPrice";
        public const string strI已收金额 = "AllPrice";
        public const string str客户ID = "CostumID";

        /// <summary>
        /// Placeholders {0} to {6} follow the column list; {0} and {6} are quoted as text, and the
        /// rest are inserted as written.
        /// </summary>
        public const string strAddRecpayRec =
            "INSERT INTO RecPayList(PriceDate,CostumID,AllPrice,Debts,PLID,RPType,BZ)VALUES('{0}',{1},{2},{3},{4},{5},'{6}')";
        public const string strUpdateRecpayRec =
            "UPDATE RecPayList SET PriceDate='{0}',CostumID={1},AllPrice={2},Debts={3},PLID={4},RPType={5},BZ='{6}' WHERE ID={7}";
        //计入与撤销客户的往来金额，方向相反
        public const string strApplyClientAmount = "UPDATE CustomerInfo SET ClearPrice=ClearPrice+{0} WHERE ID={1}";
        /// <summary>
        /// Subtracts the same amount that strApplyClientAmount adds, so applying and then reverting
        /// one amount restores ClearPrice.
        /// </summary>
        public const string strRevertClientAmount = "UPDATE CustomerInfo SET ClearPrice=ClearPrice-{0} WHERE ID={1}";
    }
}
