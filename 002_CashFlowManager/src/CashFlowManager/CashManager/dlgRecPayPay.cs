/*
 * A dialog that records a payable amount owed to a customer. Add inserts a RecPayList row with
 * RPType 6 and raises that customer's ClearPrice by the amount. Edit rewrites the row chosen by
 * EditID, takes the old amount off the original customer and adds the new amount to the selected
 * one. Each save runs inside one DataMgr transaction, and in edit mode this.Tag must hold the
 * DataRow before Load runs. On success the dialog sets DialogResult OK and returns true; otherwise
 * it shows an error and returns false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 应付款项管理
    /// </summary>
    public class dlgRecPayPay : dlgRecPayBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// A 20x20 icon at the top of groupBox1; RegisterHelp ties its tooltip and clicks to the
        /// 应付款项 help topic.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelHelp;

        public dlgRecPayPay()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex moves each control to index 0 in turn, so the last one moved, labelHelp,
        /// ends up in front of the others.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgRecPayPay));
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            this.labelHelp = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.button取消.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.buttonSelete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.button保存.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelHelp);
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Controls.SetChildIndex(this.label1, 0);
            this.groupBox1.Controls.SetChildIndex(this.label3, 0);
            this.groupBox1.Controls.SetChildIndex(this.label5, 0);
            this.groupBox1.Controls.SetChildIndex(this.label2, 0);
            this.groupBox1.Controls.SetChildIndex(this.label4, 0);
            this.groupBox1.Controls.SetChildIndex(this.label8, 0);
            this.groupBox1.Controls.SetChildIndex(this.label7, 0);
            this.groupBox1.Controls.SetChildIndex(this.label6, 0);
            this.groupBox1.Controls.SetChildIndex(this.dateTimePicke日期, 0);
            this.groupBox1.Controls.SetChildIndex(this.label9, 0);
            this.groupBox1.Controls.SetChildIndex(this.textBox应收应付金额, 0);
            this.groupBox1.Controls.SetChildIndex(this.textBox已收金额, 0);
            this.groupBox1.Controls.SetChildIndex(this.comboBox客户名称, 0);
            this.groupBox1.Controls.SetChildIndex(this.textBox欠额, 0);
            this.groupBox1.Controls.SetChildIndex(this.comboBox经手人, 0);
            this.groupBox1.Controls.SetChildIndex(this.buttonSelete, 0);
            this.groupBox1.Controls.SetChildIndex(this.labelHelp, 0);
            // 
            // label3
            // 
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // label2
            // 
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // labelHelp
            // 
            this.labelHelp.Appearance.Image = global::CashFlowManager.Properties.Resources.help_example16;
            this.labelHelp.Appearance.Options.UseImage = true;
            this.labelHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelHelp.Location = new System.Drawing.Point(302, 0);
            this.labelHelp.Name = "ivpubFOX04";
            this.labelHelp.Size = new System.Drawing.Size(20, 20);
            toolTipItem5.Text = resources.GetString("ivpubFOX04.IvpubGup");
            superToolTip6.Items.Add(toolTipItem5);
            this.labelHelp.SuperTip = superToolTip6;
            this.labelHelp.TabIndex = 20;
            // 
            // dlgRecPayPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 353);
            this.Name = "dlgRecPayPay";
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.dlgRecPayPay_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// In edit mode the amount box is refilled from the row in Tag, so AllPrice must hold a
        /// double. For example, 1234.5 is shown as "1234.50".
        /// </summary>
        private void dlgRecPayPay_Load(object sender, EventArgs e)
        {
            if (m_bIsEdit)
            {
                DataRow dr = this.Tag as DataRow;
                this.textBox应收应付金额.Text = ((double)dr["AllPrice"]).ToString("F2");
            }

            RegisterHelp();
        }

        private void RegisterHelp()
        {
            ZalneNex.Utility.HelpManager.Instance.Add(this, ZalneNex.Utility.HelpType.应付款项);
            ZalneNex.Utility.HelpManager.Instance.AddClick(labelHelp, ZalneNex.Utility.HelpType.应付款项);
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <returns></returns>
        protected override bool Add()
        {
            // CheckInput receives dAllprice by ref; a false result stops the save before any
            // database work.
            double dAllprice = 0;
            if (!CheckInput(ref dAllprice)) return false;

            // Both combo boxes must hold ItemKeyValue<long, string> items; Key is the id that gets
            // stored.
            long AccountUnitID = (this.comboBox经手人.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;

            long CostumID = (this.comboBox客户名称.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;

            double dDebts = 0;
            // If the text is not a number, TryParse leaves dDebts at 0; an empty box also gives 0.
            double.TryParse((string)this.textBox欠额.Text.Trim(), out dDebts);

            bool bResult = false;

            try
            {
                // The insert and the customer update share one transaction, so a failed second
                // step also undoes the first.
                DataMgr.ThisObj.BeginTrans();
                //添加应付款项记录
                //添加应付账款记录
                string sSQL = string.Format(@"INSERT INTO RecPayList(PriceDate,CostumID,AllPrice,Debts,PLID,RPType,BZ)VALUES('{0}',{1},{2},{3},{4},{5},'{6}')",
                    dateTimePicke日期.Value.ToString("yyyy-MM-dd 23:59:59"),
                    CostumID,
                    dAllprice,
                    dDebts,
                    AccountUnitID,
                    6,
                    this.textBox备注.Text.Trim().Replace("'", "''"));

                bResult = DataMgr.ThisObj.ExecuteNonQuery(sSQL) > 0;

                if (bResult)
                {
                    //添加应付账款
                    sSQL = string.Format(@"UPDATE CustomerInfo SET ClearPrice=ClearPrice+{1} WHERE ID={0}", CostumID, dAllprice);

                    bResult = DataMgr.ThisObj.ExecuteNonQuery(sSQL) > 0;
                }

                if (bResult)
                {
                    DataMgr.ThisObj.Commit();
                }
                else
                {
                    DataMgr.ThisObj.Rollback();
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction and writes the method name and message
                // to the console.
                bResult = false;
                DataMgr.ThisObj.Rollback();
                Console.WriteLine("{0}", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("{0}", ex.Message);
            }

            if (bResult)
            {
                // Setting DialogResult on a modal form closes it and reports OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            }

            PublicFunc.MsgError("新增记录失败");
            return false;
        }

        /// <summary>
        /// 更改模式
        /// </summary>
        /// <returns></returns>
        protected override bool Edit()
        {
            // The inputs are checked and read the same way as in Add.
            double dAllprice = 0;
            if (!CheckInput(ref dAllprice)) return false;

            long AccountUnitID = (this.comboBox经手人.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;

            long CostumID = (this.comboBox客户名称.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;

            double dDebts = 0;
            double.TryParse((string)this.textBox欠额.Text.Trim(), out dDebts);

            bool bResult = false;

            try
            {
                DataMgr.ThisObj.BeginTrans();
                //添加应付款项记录
                string sSQL = string.Format(@"UPDATE RecPayList SET 
PriceDate='{0}',
CostumID={1},
AllPrice={2},
Debts={3},
PLID={4},
RPType={5},
BZ='{6}'
WHERE ID={7}",
                    dateTimePicke日期.Value.ToString("yyyy-MM-dd 23:59:59"),
                    CostumID,
                    dAllprice,
                    dDebts,
                    AccountUnitID,
                    6,
                    this.textBox备注.Text.Trim().Replace("'", "''"),
                    EditID);

                bResult = DataMgr.ThisObj.ExecuteNonQuery(sSQL) > 0;

                if (bResult)
                {
                    // The old customer and amount come from Tag, so moving an entry from A (100)
                    // to B (150) gives A −100 and B +150; for the same customer the net change is
                    // +50.
                    long CID = (long)((this.Tag as DataRow)["CostumID"]);
                    double dOldAllprice = (double)((this.Tag as DataRow)["AllPrice"]);
                    //减少原来的应付账款
                    sSQL = string.Format(@"UPDATE CustomerInfo SET ClearPrice=ClearPrice-{1} WHERE ID={0}", CID, dOldAllprice);

                    bResult = DataMgr.ThisObj.ExecuteNonQuery(sSQL) > 0;

                    //添加新的应付账款
                    sSQL = string.Format(@"UPDATE CustomerInfo SET ClearPrice=ClearPrice+{1} WHERE ID={0}", CostumID, dAllprice);

                    bResult = DataMgr.ThisObj.ExecuteNonQuery(sSQL) > 0;
                }

                if (bResult)
                {
                    DataMgr.ThisObj.Commit();
                }
                else
                {
                    DataMgr.ThisObj.Rollback();
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                DataMgr.ThisObj.Rollback();
                Console.WriteLine("{0}", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("{0}", ex.Message);
            }

            if (bResult)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            }

            PublicFunc.MsgError("修改记录失败");
            return false;
        }
    }
}
