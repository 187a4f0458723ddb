/*
 * A receipt dialog built on dlgRecPayBase. InitFace adds a help label to the inherited groupBox1
 * and attaches the Load handler. On Load in edit mode, the amount box is filled from the DataRow
 * held in Tag. The Add and Edit overrides both validate input through CheckInput and read keys
 * from the two combo boxes. Each then runs two format-built SQL statements through DataMgr.ThisObj
 * inside one transaction, committing only when the final statement reports affected rows and
 * otherwise rolling back and showing an error.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalneNex;
using CashFlowManager.Data;

namespace CashFlowManager.CashManager
{
	/// <summary>
    /// 收款点这里
	/// </summary>
    public class dlgRecPayRec : dlgRecPayBase
	{
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public dlgRecPayRec()
        {
            // Runs after the base constructor, so the inherited group boxes, labels and buttons
            // already exist when they are referenced here.
            InitFace();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitFace()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            // Layout is suspended on both group boxes and the form while controls are added, and
            // resumed in the same order at the end of InitFace.
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            this.SuspendLayout();

            button取消.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            buttonSelete.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            button保存.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);

            groupBox1.Controls.Add(this.labelControl1);
            // Each SetChildIndex(x, 0) moves x to the front, so the last one moved (labelControl1)
            // ends up frontmost and the final z-order is the reverse of this list.
            groupBox1.Controls.SetChildIndex(this.label1, 0);
            groupBox1.Controls.SetChildIndex(this.label3, 0);
            groupBox1.Controls.SetChildIndex(this.label5, 0);
            groupBox1.Controls.SetChildIndex(this.label2, 0);
            groupBox1.Controls.SetChildIndex(this.label4, 0);
            groupBox1.Controls.SetChildIndex(this.label8, 0);
            groupBox1.Controls.SetChildIndex(this.label7, 0);
            groupBox1.Controls.SetChildIndex(this.label6, 0);
            groupBox1.Controls.SetChildIndex(this.dateTimePicke日期, 0);
            groupBox1.Controls.SetChildIndex(this.label9, 0);
            groupBox1.Controls.SetChildIndex(this.textBox应收应付金额, 0);
            groupBox1.Controls.SetChildIndex(this.textBox已收金额, 0);
            groupBox1.Controls.SetChildIndex(this.comboBox客户名称, 0);
            groupBox1.Controls.SetChildIndex(this.textBox欠额, 0);
            groupBox1.Controls.SetChildIndex(this.comboBox经手人, 0);
            groupBox1.Controls.SetChildIndex(this.buttonSelete, 0);
            groupBox1.Controls.SetChildIndex(this.labelControl1, 0);

            this.labelControl1.Appearance.Image = global::CashFlowManager.Properties.Resources.help_example16;
            this.labelControl1.Appearance.Options.UseImage = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            // With a 20x20 size this places the help icon at the top edge of groupBox1, near its
            // right side.
            this.labelControl1.Location = new System.Drawing.Point(301, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(20, 20);
            // The tooltip text uses the same HelpType (应收款项) that RegisterHelp passes for the form
            // and for this label's click.
            toolTipItem1.Text = ZalneNex.Utility.HelpManager.Instance.GetHelpInfo(ZalneNex.Utility.HelpType.应收款项);
            superToolTip1.Items.Add(toolTipItem1);
            this.labelControl1.SuperTip = superToolTip1;
            this.labelControl1.TabIndex = 20;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 353);
            this.Name = "dlgRecPayRec";
            this.Text = "APPç³»ç»Ÿç»´æŠ¤";
            this.Load += new System.EventHandler(this.dlgRecPayRec_Load);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
		}

        private void dlgRecPayRec_Load(object sender, EventArgs e)
        {
            // In edit mode Tag must hold the row being edited, and the amount column must box a
            // double or the cast throws. For example, 1234.5 is shown as "1234.50".
            if (m_bIsEdit)
            {
                DataRow row = this.Tag as DataRow;
                textBox应收应付金额.Text = ((double)row[CashFlowManager.Data.RevVoucher.strI应收应付金额]).ToString("0.00");
            }
            RegisterHelp();
        }

        private void RegisterHelp()
        {
            ZalneNex.Utility.HelpManager.Instance.Add(this, ZalneNex.Utility.HelpType.应收款项);
            ZalneNex.Utility.HelpManager.Instance.AddClick(this.labelControl1, ZalneNex.Utility.HelpType.应收款项);
        }
      
		/// <summary>
		/// 添加
		/// </summary>
		/// <returns></returns>
		protected override bool Add()
		{
            // money is filled by CheckInput through ref. A false return leaves the dialog open
            // without touching the database.
            double money = 0;            //收款的 钱数
            long sku = 0, key客户ID = 0;
            double keyed = 0;
            bool bResult = false;

            //-------金额
            if (!CheckInput(ref money))
            {
                return false;
            }
            //-----经手人
            sku = (comboBox经手人.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;
            key客户ID = (comboBox客户名称.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;
            // TryParse leaves keyed at 0 when the text is not a number, for example an empty box.
            double.TryParse(this.textBox欠额.Text.Trim(), out keyed);

            try
            {
                // The insert and the client-amount statement share one transaction, so either both
                // are committed or both are rolled back.
                DataMgr.ThisObj.BeginTrans();
                // Placeholders fill in this order: {0} is the date as yyyy-MM-dd, {1} the client
                // key, {2} money, {3} keyed, {4} sku, {5} the literal 5, and {6} the remark.
                // Single quotes in the remark are doubled, so O'Neil becomes O''Neil inside an SQL
                // string literal.
                string S1 = string.Format(
                CashFlowManager.Data.RevVoucher.strAddRecpayRec,
                    dateTimePicke日期.Value.ToString("yyyy-MM-dd"),
                    key客户ID,
                     money,
                     keyed, sku,
                     5,
                    this.textBox备注.Text.Trim().Replace("'", "''"));
                // A statement counts as successful only when it affects at least one row.
                bResult = DataMgr.ThisObj.ExecuteNonQuery(S1, new object[0]) > 0;
                if (bResult)
                {
                    // Runs only after the insert succeeded, formatted with the new amount and then
                    // the client key.
                    S1 = string.Format(CashFlowManager.Data.RevVoucher.strApplyClientAmount, money, key客户ID);
                    bResult = DataMgr.ThisObj.ExecuteNonQuery(S1, new object[0]) > 0;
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
            catch (Exception e)
            {
                bResult = false;
                DataMgr.ThisObj.Rollback();
                Console.WriteLine("{0} Exception caught.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Message :{0} ", e.Message);
            }

            if (!bResult)
            {
                PublicFunc.MsgError("_-_数据保存错误,重新填写");
                return false;
            }
            // Setting DialogResult to OK closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
			return true;
		}

        /// <summary>
        /// edit
        /// </summary>
        /// <returns></returns>
		protected override bool Edit()
		{
            double keyed = 0;
            double money = 0;            //收款的 钱数
            long sku = 0, key客户ID = 0;
            
            bool bResult = false;
            #region  判断
            if (!CheckInput(ref money))
            {
                return false;
            }
            sku = (comboBox经手人.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;
            key客户ID = (comboBox客户名称.SelectedItem as ZalneNex.ItemKeyValue<long, string>).Key;
            double.TryParse(this.textBox欠额.Text.Trim(), out keyed);
            #endregion

            try
            {
                DataMgr.ThisObj.BeginTrans();
                // Uses the same placeholders as Add, with EditID appended as {7} to pick the row
                // to update.
                string S1 = string.Format(CashFlowManager.Data.RevVoucher.strUpdateRecpayRec,
                    dateTimePicke日期.Value.ToString("yyyy-MM-dd"),
                    key客户ID,
                    //收/付款金额
                     money,
                     keyed, sku,
                     5,
                    //备注
                    this.textBox备注.Text.Trim().Replace("'", "''"),
                    EditID);
                bResult = DataMgr.ThisObj.ExecuteNonQuery(S1, new object[0]) > 0;
                if (bResult)
                {
                    DataRow row = this.Tag as DataRow;
                    // The old client and old received amount come from the Tag row, so they hold
                    // the values from before this edit. strRevertClientAmount is formatted with
                    // the old pair and strApplyClientAmount with the new pair. For example, an
                    // edit from 100 for client 3 to 150 for client 7 formats (100, 3) and then
                    // (150, 7), so a change of client moves the amount between the two clients.
                    long old客户ID = (long)row[CashFlowManager.Data.RevVoucher.str客户ID];
                    double oldMoney = (double)row[CashFlowManager.Data.RevVoucher.strI已收金额];
                    S1 = string.Format(CashFlowManager.Data.RevVoucher.strRevertClientAmount, oldMoney, old客户ID);
                    bResult = DataMgr.ThisObj.ExecuteNonQuery(S1, new object[0]) > 0;
                    S1 = string.Format(CashFlowManager.Data.RevVoucher.strApplyClientAmount, money, key客户ID);
                    bResult = DataMgr.ThisObj.ExecuteNonQuery(S1, new object[0]) > 0;
                }
                // Commit depends on the result of the last statement run.
                if (bResult)
                {
                    DataMgr.ThisObj.Commit();
                }
                else
                {
                    DataMgr.ThisObj.Rollback();
                }
            }
            catch (Exception e)
            {
                bResult = false;
                DataMgr.ThisObj.Rollback();
                Console.WriteLine("{0} Exception caught.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Message :{0} ", e.Message);
            }

            if (!bResult)
            {
                // Shown for every failure path: a failed update, a failed amount statement, or an
                // exception.
                PublicFunc.MsgError("回收期限填写不合法,无法保存!");
                return false;
            }
            
			DialogResult = DialogResult.OK;
			return true;
		}
	}
}
