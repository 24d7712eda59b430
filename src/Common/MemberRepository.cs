/*
 * Provides the membership data operations behind a single lazily created instance: products in two
 * catalogs, members, sales, top-ups and points records. Each method works on entity sets reached
 * through Common.DatabaseHelper.GetContext(), and each successful path ends with one SaveChanges
 * call. Most member operations first check the current operator's permission through
 * Lookup.OperatorManager. Without it they show the about window and return false. Otherwise they
 * find the member by vip_会员编号, adjust balance, points, counts and visit totals, and write an
 * operator log entry unless the member number equals a fixed lookup string. Sales and top-ups each
 * have an add and a delete that reverses it. AddSell stores a time-based tag in sl_积分标识 and in its
 * points record, and DeleteSell uses that tag to find the record again.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using lanvalin;
    using lanvalin.reports;
    using lanvalin.ui;
    using lanvalin.ui.login;
    using lanvalin.ui.setting;
    using lanvalin.ui.vip_Mg;
    using lanvalin.ui.vip_recharge;
    using lanvalin.ui.vip_Sell;

    /// <summary>
    /// Every method except Instance and CreateDefaultMember returns a bool. It is true once the
    /// change has been saved, and false when a permission, lookup, type or amount check stops the
    /// operation.
    /// </summary>
    internal sealed class MemberRepository
    {
        /// <summary>
        /// Set on the first Instance call and kept from then on. It is the class's only field, so
        /// the instance carries no per-call state.
        /// </summary>
        private static MemberRepository instance;

        /// <summary>
        /// The first call builds the object, and every later call returns the same one.
        /// </summary>
        internal static MemberRepository Instance()
        {
            if (instance == null)
            {
                instance = new MemberRepository();
            }
            return instance;
        }

        /// <summary>
        /// Inserts the record only when no pd_cpdsTable row has the same pd_编号, so the code acts as
        /// a unique key. For example, adding code A1 twice returns true and then false, and the
        /// second call touches nothing.
        /// </summary>
        internal bool AddCpdsIfAbsent(pd_cpdsTable record)
        {
            if (Common.DatabaseHelper.GetContext().pd_cpdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(record.pd_编号)) == null)
            {
                Common.DatabaseHelper.GetContext().pd_cpdsTableSet.AddObject(record);
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same insert-if-absent rule as AddCpdsIfAbsent, here to pd_pdsTable, keyed on
        /// pd_编号.
        /// </summary>
        internal bool AddPdsIfAbsent(pd_pdsTable record)
        {
            if (Common.DatabaseHelper.GetContext().pd_pdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(record.pd_编号)) == null)
            {
                Common.DatabaseHelper.GetContext().pd_pdsTableSet.AddObject(record);
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the first pd_cpdsTable row whose pd_編号 matches code and returns false when there
        /// is none.
        /// </summary>
        internal bool DeleteCpdsByCode(string code)
        {
            pd_cpdsTable cpds = Common.DatabaseHelper.GetContext().pd_cpdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(code));
            if (cpds != null)
            {
                Common.DatabaseHelper.GetContext().pd_cpdsTableSet.DeleteObject(cpds);
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the row by its current code and copies only code, name and price from record onto
        /// the tracked entity. All other fields of record are ignored, and false means no row had
        /// that code.
        /// </summary>
        internal bool UpdatePds(string code, pd_pdsTable record)
        {
            pd_pdsTable pds = Common.DatabaseHelper.GetContext().pd_pdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(code));
            if (pds != null)
            {
                pds.pd_编号 = record.pd_编号;
                pds.pd_商品名称 = record.pd_商品名称;
                pds.pd_单价 = record.pd_单价;
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like UpdatePds, and also copies the usage count pd_可用次数 and the points value
        /// pd_积分.
        /// </summary>
        internal bool UpdateCpds(string code, pd_cpdsTable record)
        {
            pd_cpdsTable cpds = Common.DatabaseHelper.GetContext().pd_cpdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(code));
            if (cpds != null)
            {
                // Looked up by the old code, so the code can be changed too.
                cpds.pd_编号 = record.pd_编号;
                cpds.pd_商品名称 = record.pd_商品名称;
                cpds.pd_单价 = record.pd_单价;
                cpds.pd_可用次数 = record.pd_可用次数;
                cpds.pd_积分 = record.pd_积分;
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the first pd_pdsTable row whose pd_编号 matches code and returns false when there
        /// is none.
        /// </summary>
        internal bool DeletePdsByCode(string code)
        {
            pd_pdsTable pds = Common.DatabaseHelper.GetContext().pd_pdsTableSet.FirstOrDefault(x => x.pd_编号.Equals(code));
            if (pds != null)
            {
                Common.DatabaseHelper.GetContext().pd_pdsTableSet.DeleteObject(pds);
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Undoes a points redemption found by Id. Only records of the 兑换积分 type qualify. The
        /// amount in pt_积分减少 is added back to the member's vip_积分 before the record is removed. For
        /// example, a member left at 300 after redeeming 200 returns to 500.
        /// </summary>
        internal bool DeletePointsRecord(long id)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.删除兑换积分.ToString()))
            {
                pointsTable record = Common.DatabaseHelper.GetContext().pointsTableSet.FirstOrDefault(x => x.Id.Equals(id));
                if (record != null)
                {
                    // Records written by AddSell or AddMember carry other exchange types, so they
                    // fail this check and fall through to the message box below.
                    if (record.pt_兑换类型.Equals(em_兑换类型.兑换积分.ToString()))
                    {
                        // RedeemPoints always fills pt_积分减少, so .Value has a value for the records
                        // it wrote. A null here would throw InvalidOperationException.
                        record.vip_UserTable.vip_积分 += record.pt_积分减少.Value;
                        // The log entry is skipped when the member number equals the string
                        // returned by this lookup.
                        if (record.vip_UserTable.vip_会员编号 != Lookup.StringResolver.GetString(1250637038))
                        {
                            LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, Lookup.StringResolver.GetString(1250637039), StringDecryptor.DecodeString(1250636955) + record.vip_UserTable.vip_会员编号 + lanvalin.ui.vip_Sell.SellStrings.Decode(1250637034) + record.vip_UserTable.vip_姓名 + lanvalin.reports.StringDecoder.DecryptString(1250636957) + record.pt_积分减少.ToString() + lanvalin.ui.login.StringDecoder.DecodeString(1250636959));
                        }
                        Common.DatabaseHelper.GetContext().pointsTableSet.DeleteObject(record);
                        Common.DatabaseHelper.GetContext().SaveChanges();
                        return true;
                    }
                    // Nothing has been changed at this point, and the method returns false after
                    // the message.
                    MessageBox.Show(StringDecryptor.DecodeString(1250636956), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637020), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                // Without the permission, the about window is shown and false is returned. The
                // permission-guarded methods below follow the same pattern.
                Common.AppState.GetInstance().ShowAbout();
            }
            return false;
        }

        /// <summary>
        /// Adds a 兑换积分 record with the amount in pt_积分减少 and zero in pt_积分增加, then lowers vip_积分 by
        /// points. An unknown member number returns false with nothing added.
        /// </summary>
        internal bool RedeemPoints(string memberNumber, int points, string remark)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.添加兑换积分.ToString()))
            {
                vip_UserTable member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (member != null)
                {
                    // pt_剩余积分 is filled before the deduction on the next line, so it holds the
                    // balance before this redemption. For example, with 500 points and points =
                    // 200, the record shows 500 and the member ends at 300. Adding the record to
                    // member.pointsTable links it to the member, so no AddObject call is needed.
                    member.pointsTable.Add(new pointsTable { pt_备注 = remark, pt_兑换类型 = em_兑换类型.兑换积分.ToString(), pt_兑换时间 = DateTime.Now, pt_积分减少 = points, pt_积分增加 = 0, pt_剩余积分 = member.vip_积分, operatorTable = Lookup.OperatorManager.GetCurrentOperator() });
                    member.vip_积分 -= points;
                    Common.DatabaseHelper.GetContext().SaveChanges();
                    return true;
                }
            }
            else
            {
                Common.AppState.GetInstance().ShowAbout();
            }
            return false;
        }

        /// <summary>
        /// Reverses AddSell for one sale found by Id. It returns the stored-value payment, gives
        /// back used counts, removes the details and the points record, takes off the earned points
        /// and one visit, recomputes the last-visit time, logs the deletion and finally deletes the
        /// sale.
        /// </summary>
        internal bool DeleteSell(long id)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.删除消费.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            sellTable sell = Common.DatabaseHelper.GetContext().sellTableSet.FirstOrDefault(x => x.Id.Equals(id));
            if (sell == null)
            {
                return false;
            }
            // A null sl_储值卡支付 does not compare as greater than zero, so nothing is refunded for
            // it.
            if (sell.sl_储值卡支付 > 0)
            {
                sell.vip_UserTable.vip_可用金额 += sell.sl_储值卡支付.Value;
            }
            // Only details that used counts (dt_使用次数 > 0) are given back. Details from a normal
            // sale are skipped here.
            foreach (sellDetails detail in sell.sellDetails.Where(x => x.dt_使用次数 > 0))
            {
                // This reloads the member's count products from the store before each detail is
                // matched by code, as AddSell deducted it.
                sell.vip_UserTable.vip_countProductTable.Load();
                vip_countProductTable historyProduct = sell.vip_UserTable.vip_countProductTable.FirstOrDefault(x => x.p_商品编号.Equals(detail.dt_商品编号));
                if (historyProduct != null)
                {
                    historyProduct.p_可用次数 += detail.dt_使用次数.Value;
                    // A product whose count comes back to exactly zero is removed. For example, a
                    // product at -2 with a detail that used 2 ends at 0 and is deleted, while one
                    // at 1 ends at 3 and stays.
                    if (historyProduct.p_可用次数 == 0)
                    {
                        Common.DatabaseHelper.GetContext().vip_countProductTableSet.DeleteObject(historyProduct);
                    }
                }
            }
            // ToList copies the details first, so deleting them does not change the collection
            // being looped over.
            foreach (sellDetails detail in sell.sellDetails.ToList())
            {
                Common.DatabaseHelper.GetContext().sellDetailsSet.DeleteObject(detail);
            }
            // Subtracts the points that AddSell added for this sale. A null or zero sl_本次积分 skips
            // the step.
            if (sell.sl_本次积分 > 0)
            {
                sell.vip_UserTable.vip_积分 -= sell.sl_本次积分.Value;
            }
            // Removes one visit per deleted sale, matching the +1 that AddSell makes in both of
            // its branches.
            sell.vip_UserTable.vip_消费频率 -= 1;
            vip_UserTable member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(sell.vip_UserTable.vip_会员编号));
            // AddSell writes the same tag into sl_积分标识 and into the points record's pt_备注, so this
            // match finds the points record created with the sale. Only the first match is
            // removed.
            pointsTable pointsRecord = Common.DatabaseHelper.GetContext().pointsTableSet.FirstOrDefault(x => x.pt_备注.Equals(sell.sl_积分标识));
            if (pointsRecord != null)
            {
                Common.DatabaseHelper.GetContext().pointsTableSet.DeleteObject(pointsRecord);
            }
            if (member != null)
            {
                // The last-visit time is recomputed from the member's other sales, so the sale
                // being deleted does not count; with none left it is cleared.
                member.vip_最后消费时间 = member.sellTable.Where(x => x != sell).Max(x => (DateTime?)x.sl_消费时间);
            }
            // This is the same lookup that CreateDefaultMember uses for the default member's
            // number, so deleting a sale of that member writes no log.
            if (member.vip_会员编号 != lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636930))
            {
                // Count sales log their count subtotal. Other sales log the amount when it is
                // positive, and a sale with neither writes no log.
                if (sell.sl_计次消费小计 > 0)
                {
                    LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.删除消费.ToString(), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636931) + member.vip_会员编号 + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636931) + member.vip_姓名 + StringDecryptor.DecodeString(1250636958) + sell.sl_计次消费小计.ToString() + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636932));
                }
                else if (sell.sl_消费金额 > 0)
                {
                    LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.删除消费.ToString(), lanvalin.ui.vip_Sell.SellStrings.Decode(1250637036) + member.vip_会员编号 + lanvalin.ui.setting.StringDecoder.Decode(1250636958) + member.vip_姓名 + lanvalin.ui.login.StringDecoder.DecodeString(1250636928) + sell.sl_消费金额.ToString() + lanvalin.ui.setting.StringDecoder.Decode(1250637011));
                }
            }
            // The sale goes last, after its details and points record are marked for deletion. All
            // of these changes are written by the one SaveChanges.
            Common.DatabaseHelper.GetContext().sellTableSet.DeleteObject(sell);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Records a sale in one of two modes chosen by sl_消费类型. The normal or stored-value mode
        /// adds to the spending total, points and visits and takes the card payment from the
        /// balance. The count mode takes each detail's used count from the member's count products.
        /// Any other type returns false, and a successful sale is attached to the member.
        /// </summary>
        internal bool AddSell(string memberNumber, sellTable sell)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.添加消费.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            DateTime now = DateTime.Now;
            // The tag is the current time formatted with a lookup format string. It links the sale
            // to its points record so that DeleteSell can find and remove that record.
            string pointsTag = now.ToString(lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636933));
            sell.sl_积分标识 = pointsTag;
            vip_UserTable member;
            if (sell.sl_消费类型 == em_消费类型.普通或储值消费.ToString())
            {
                // An amount of zero or less returns false before the member is even looked up.
                if (sell.sl_消费金额 <= 0)
                {
                    return false;
                }
                member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (member == null)
                {
                    return false;
                }
                // A card payment larger than the available balance rejects the sale before anything
                // is changed.
                if (sell.sl_储值卡支付 > member.vip_可用金额)
                {
                    return false;
                }
                sell.operatorTable = Lookup.OperatorManager.GetCurrentOperator();
                // Adds the full sale amount to the spending total, whatever part of it was paid by
                // card.
                member.vip_消费累计 += sell.sl_消费金额;
                // sl_本次积分.Value throws when it is null. A positive value adds a 消费积分 record whose
                // pt_剩余积分 is read before the points are added. For example, a member with 100
                // points who earns 20 gets a record showing 100 and ends at 120.
                if (sell.sl_本次积分.Value > 0)
                {
                    member.pointsTable.Add(new pointsTable { pt_兑换类型 = em_兑换类型.消费积分.ToString(), pt_兑换时间 = now, pt_积分增加 = sell.sl_本次积分.Value, pt_剩余积分 = member.vip_积分, operatorTable = Lookup.OperatorManager.GetCurrentOperator(), pt_备注 = pointsTag });
                    member.vip_积分 += sell.sl_本次积分.Value;
                }
                member.vip_消费频率 += 1;
                // Stored value is deducted; the check above made sure the balance covers it.
                if (sell.sl_储值卡支付.HasValue && member.vip_可用金额 >= sell.sl_储值卡支付.Value)
                {
                    member.vip_可用金额 -= sell.sl_储值卡支付.Value;
                }
            }
            else if (sell.sl_消费类型 == em_消费类型.计次消费.ToString())
            {
                member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (member == null)
                {
                    return false;
                }
                sell.operatorTable = Lookup.OperatorManager.GetCurrentOperator();
                member.vip_countProductTable.Load();
                foreach (sellDetails detail in sell.sellDetails)
                {
                    // Products are matched by code, in this check and in the deduction loop below.
                    vip_countProductTable product = member.vip_countProductTable.FirstOrDefault(x => x.p_商品编号.Equals(detail.dt_商品编号));
                    if (product == null)
                    {
                        continue;
                    }
                    // One product with too few counts rejects the whole sale before any count
                    // changes. For example, 2 left and 3 used returns false, while 3 left and 3
                    // used passes and ends at 0. A product at 0 is kept.
                    if (product.p_可用次数 < detail.dt_使用次数)
                    {
                        return false;
                    }
                }
                // Deduction only happens after every detail has passed the check above. A detail
                // with no matching product code changes nothing.
                foreach (sellDetails detail in sell.sellDetails)
                {
                    vip_countProductTable product = member.vip_countProductTable.FirstOrDefault(x => x.p_商品编号.Equals(detail.dt_商品编号));
                    if (product != null)
                    {
                        product.p_可用次数 -= detail.dt_使用次数.Value;
                    }
                }
                // A count sale adds a visit but leaves the spending total, points and balance
                // unchanged.
                member.vip_消费频率 += 1;
            }
            else
            {
                return false;
            }
            member.sellTable.Add(sell);
            // Max includes the new sale, so a sale dated earlier than the member's latest one
            // keeps the later time.
            member.vip_最后消费时间 = member.sellTable.Max(x => x.sl_消费时间);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Only count-card top-ups (计次卡) can be deleted. Any other type shows a message and returns
        /// false with nothing changed.
        /// </summary>
        internal bool DeleteRecharge(long id)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.删除会员交费.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            rechargeTable deleteRecharge = Common.DatabaseHelper.GetContext().rechargeTableSet.FirstOrDefault(x => x.Id.Equals(id));
            if (deleteRecharge == null)
            {
                return false;
            }
            if (deleteRecharge.rc_充值类型 != em_充值类型.计次卡.ToString())
            {
                MessageBox.Show(lanvalin.reports.StringDecoder.DecryptString(1250636959), lanvalin.ui.setting.StringDecoder.Decode(1250637014), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            // Deleting takes the topped-up counts back off the product, removes the bonus points
            // and returns any stored-value payment. The count can go below zero if some uses were
            // already made.
            vip_countProductTable product = deleteRecharge.vip_UserTable.vip_countProductTable.FirstOrDefault(x => x.p_商品编号.Equals(deleteRecharge.rc_商品编号));
            if (product != null)
            {
                product.p_可用次数 -= deleteRecharge.rc_充值次数.Value;
            }
            // rc_赠送积分.Value throws when it is null. The points are subtracted even if the member
            // has already spent them.
            deleteRecharge.vip_UserTable.vip_积分 -= deleteRecharge.rc_赠送积分.Value;
            if (deleteRecharge.rc_储值卡支付 > 0)
            {
                // Returns the stored-value part of the payment to the balance. A null or zero
                // amount skips the step.
                deleteRecharge.vip_UserTable.vip_可用金额 += deleteRecharge.rc_储值卡支付.Value;
            }
            // The log entry is skipped when the member number equals the string returned by this
            // lookup.
            if (deleteRecharge.vip_UserTable.vip_会员编号 != StringDecryptor.DecodeString(1250636959))
            {
                LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, Lookup.StringResolver.GetString(1250636945), StringDecryptor.DecodeString(1250636928) + deleteRecharge.vip_UserTable.vip_会员编号 + Lookup.StringResolver.GetString(1250636946) + deleteRecharge.vip_UserTable.vip_姓名 + lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637039) + deleteRecharge.rc_商品名称 + deleteRecharge.rc_充值次数.Value.ToString() + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636932));
            }
            Common.DatabaseHelper.GetContext().rechargeTableSet.DeleteObject(deleteRecharge);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Handles two top-up types. A stored-value card adds the deposit to the balance. A count
        /// card adds counts to a product, adds bonus points and takes its stored-value payment from
        /// the balance. Any other rc_充值类型 returns false after the permission check.
        /// </summary>
        internal bool AddRecharge(string memberNumber, rechargeTable recharge)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.会员交费.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            if (recharge.rc_充值类型 == em_充值类型.储值卡.ToString())
            {
                // Rejects the top-up only when neither the deposit nor the bonus is positive, so
                // either one alone is enough. For example, a deposit of 0 with a bonus of 50
                // passes.
                if (!(recharge.rc_实存金额 > 0) && !(recharge.rc_赠送金额 > 0))
                {
                    return false;
                }
                vip_UserTable member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (member == null)
                {
                    return false;
                }
                recharge.operatorTable = Lookup.OperatorManager.GetCurrentOperator();
                // Only the deposit rc_实存金额 is added to vip_可用金额. rc_赠送金额 is read here only for the
                // log text.
                member.vip_可用金额 += recharge.rc_实存金额.Value;
                member.rechargeTable.Add(recharge);
                if (member.vip_会员编号 != lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636944))
                {
                    LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.会员交费.ToString(), Lookup.StringResolver.GetString(1250636947) + memberNumber + lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636945) + member.vip_姓名 + lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636932) + recharge.rc_充值金额.ToString() + StringDecryptor.DecodeString(1250636929) + recharge.rc_赠送金额.Value.ToString() + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637010));
                }
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            if (recharge.rc_充值类型 == em_充值类型.计次卡.ToString())
            {
                // A count-card top-up stores no deposit. Its stored-value part is taken from the
                // balance below, and a part larger than the balance rejects the top-up.
                recharge.rc_实存金额 = 0;
                vip_UserTable member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (member == null || recharge.rc_储值卡支付 > member.vip_可用金额)
                {
                    return false;
                }
                recharge.operatorTable = Lookup.OperatorManager.GetCurrentOperator();
                vip_countProductTable product = member.vip_countProductTable.FirstOrDefault(x => x.p_商品编号.Equals(recharge.rc_商品编号));
                // If the member has no count product with this code, a new one is created with
                // p_永久有效 set to true and the topped-up count. An existing product gets the count
                // added.
                if (product == null)
                {
                    member.vip_countProductTable.Add(new vip_countProductTable { p_商品编号 = recharge.rc_商品编号, p_商品名称 = recharge.rc_商品名称, p_可用次数 = recharge.rc_充值次数.Value, p_永久有效 = true });
                }
                else
                {
                    product.p_可用次数 += recharge.rc_充值次数.Value;
                }
                member.vip_积分 += recharge.rc_赠送积分.Value;
                // These .Value reads need rc_充值次数, rc_赠送积分 and rc_储值卡支付 to be set. A null one
                // throws InvalidOperationException, and a null payment is not caught by the
                // comparison above.
                member.vip_可用金额 -= recharge.rc_储值卡支付.Value;
                member.rechargeTable.Add(recharge);
                // This is the same lookup that CreateDefaultMember uses for the default member's
                // number, so top-ups for that member write no log.
                if (member.vip_会员编号 != lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636930))
                {
                    LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.会员交费.ToString(), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636933) + memberNumber + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636931) + member.vip_姓名 + lanvalin.ui.setting.StringDecoder.Decode(1250636959) + recharge.rc_充值金额.ToString() + lanvalin.reports.StringDecoder.DecryptString(1250636928) + recharge.rc_充值次数.Value.ToString() + lanvalin.ui.login.StringDecoder.DecodeString(1250636929) + recharge.rc_赠送积分.Value.ToString() + lanvalin.ui.login.StringDecoder.DecodeString(1250636959));
                }
                Common.DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a new member after checking permission and uniqueness. Starting points and a
        /// starting spending total are turned into history records, and the join date is set to
        /// now.
        /// </summary>
        internal bool AddMember(string levelName, vip_UserTable member)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.添加会员.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            // A clash on either the member number or the card number vip_卡内号 rejects the new
            // member.
            vip_UserTable user = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(member.vip_会员编号) || x.vip_卡内号.Equals(member.vip_卡内号));
            if (user != null)
            {
                return false;
            }
            if (member.vip_积分 > 0)
            {
                // Starting points become a 办卡积分 record whose added and remaining values both equal
                // the starting points.
                member.pointsTable.Add(new pointsTable { pt_备注 = StringDecryptor.DecodeString(1250636931), pt_兑换类型 = em_兑换类型.办卡积分.ToString(), pt_兑换时间 = DateTime.Now, pt_积分增加 = member.vip_积分, pt_剩余积分 = member.vip_积分, operatorTable = Lookup.OperatorManager.GetCurrentOperator() });
            }
            if (member.vip_消费累计 > 0)
            {
                // A starting vip_消费累计 becomes an opening sale of type 开户消费. It is paid in cash for
                // the whole amount and carries the starting points in sl_本次积分.
                member.sellTable.Add(new sellTable { sl_本次积分 = member.vip_积分, sl_现金支付 = member.vip_消费累计, sl_消费备注 = lanvalin.reports.StringDecoder.DecryptString(1250636929), sl_消费金额 = member.vip_消费累计, sl_消费时间 = DateTime.Now, sl_消费类型 = em_消费类型.开户消费.ToString(), sl_积分标识 = StringDecryptor.DecodeString(1250636932), operatorTable = Lookup.OperatorManager.GetCurrentOperator() });
            }
            // A levelName with no matching plan leaves vip_planTable null.
            member.vip_planTable = Common.DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(x => x.p_等级名称 == levelName);
            member.vip_加入日期 = DateTime.Now;
            Common.DatabaseHelper.GetContext().vip_UserTableSet.AddObject(member);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Copies profile fields, the card number, the disabled flag, notes, the number and the
        /// level onto the member found by memberNumber. Points, balance, totals and visits are not
        /// copied from member.
        /// </summary>
        internal bool UpdateMember(string memberNumber, string levelName, vip_UserTable member)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.修改会员.ToString()))
            {
                // The member is found by the number that was passed in.
                vip_UserTable target = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
                if (target != null)
                {
                    target.vip_姓名 = member.vip_姓名;
                    target.vip_性别 = member.vip_性别;
                    target.vip_生日历法 = member.vip_生日历法;
                    target.vip_生日 = member.vip_生日;
                    target.vip_密码 = member.vip_密码;
                    target.vip_联系电话 = member.vip_联系电话;
                    target.vip_联系地址 = member.vip_联系地址;
                    target.vip_卡内号 = member.vip_卡内号;
                    target.vip_禁用 = member.vip_禁用;
                    target.vip_备注信息 = member.vip_备注信息;
                    // The number can be changed because the lookup above used memberNumber. The
                    // log text still shows the old number.
                    target.vip_会员编号 = member.vip_会员编号;
                    target.vip_planTable = Common.DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(x => x.p_等级名称.Equals(levelName));
                    if (target.vip_会员编号 != lanvalin.ui.vip_Sell.SellStrings.Decode(1250637037))
                    {
                        LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.修改会员.ToString(), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636934) + memberNumber + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636931) + member.vip_姓名);
                    }
                    Common.DatabaseHelper.GetContext().SaveChanges();
                    return true;
                }
                return false;
            }
            Common.AppState.GetInstance().ShowAbout();
            return false;
        }

        /// <summary>
        /// Removes the member and its related rows in order: points records, then each sale's
        /// details followed by the sale, then top-ups, then count products, and finally the member.
        /// Each collection is loaded first and copied with ToList before its rows are deleted.
        /// </summary>
        internal bool DeleteMember(string memberNumber)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.删除会员.ToString()))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            vip_UserTable member = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNumber));
            if (member == null)
            {
                return false;
            }
            member.pointsTable.Load();
            foreach (pointsTable pointsTable in member.pointsTable.ToList())
            {
                Common.DatabaseHelper.GetContext().pointsTableSet.DeleteObject(pointsTable);
            }
            member.sellTable.Load();
            foreach (sellTable sellTable in member.sellTable.ToList())
            {
                sellTable.sellDetails.Load();
                foreach (sellDetails sellDetails in sellTable.sellDetails.ToList())
                {
                    Common.DatabaseHelper.GetContext().sellDetailsSet.DeleteObject(sellDetails);
                }
                Common.DatabaseHelper.GetContext().sellTableSet.DeleteObject(sellTable);
            }
            member.rechargeTable.Load();
            foreach (rechargeTable rechargeTable in member.rechargeTable.ToList())
            {
                Common.DatabaseHelper.GetContext().rechargeTableSet.DeleteObject(rechargeTable);
            }
            member.vip_countProductTable.Load();
            foreach (vip_countProductTable vip_countProductTable in member.vip_countProductTable.ToList())
            {
                Common.DatabaseHelper.GetContext().vip_countProductTableSet.DeleteObject(vip_countProductTable);
            }
            // The log entry is skipped when the member number equals the string returned by this
            // lookup.
            if (member.vip_会员编号 != StringDecryptor.DecodeString(1250636959))
            {
                LogService.GetInstance().WriteLog(Lookup.OperatorManager.GetCurrentOperator().ot_用户名, qcList.删除会员.ToString(), lanvalin.ui.login.StringDecoder.DecodeString(1250636930) + memberNumber + lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636945) + member.vip_姓名);
            }
            Common.DatabaseHelper.GetContext().vip_UserTableSet.DeleteObject(member);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Marks every existing member for deletion and then adds one default member. The new
        /// member has zero points, balance and totals, an empty password and the name em_级别基类.无卡客户.
        /// Its number comes from the lookup that DeleteSell and AddRecharge compare against when
        /// they skip logging.
        /// </summary>
        internal void CreateDefaultMember()
        {
            List<vip_UserTable> list = Common.DatabaseHelper.GetContext().vip_UserTableSet.ToList();
            foreach (vip_UserTable member in list)
            {
                Common.DatabaseHelper.GetContext().vip_UserTableSet.DeleteObject(member);
            }
            Common.DatabaseHelper.GetContext().vip_UserTableSet.AddObject(new vip_UserTable { vip_planTable = Common.DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(x => x.p_等级名称 == Lookup.StringResolver.GetString(1250636948)), vip_备注信息 = lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636946), vip_会员编号 = lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636930), vip_积分 = 0, vip_禁用 = false, vip_卡内号 = lanvalin.ui.setting.StringDecoder.Decode(1250636928), vip_可用金额 = 0, vip_密码 = string.Empty, vip_消费累计 = 0, vip_姓名 = em_级别基类.无卡客户.ToString(), vip_性别 = lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636947) });
            Common.DatabaseHelper.GetContext().SaveChanges();
        }
    }
}
