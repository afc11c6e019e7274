/*
 * Saves invoices under temporary ids and returns short payment links for them. For each header,
 * Save_Factor draws a negative random id that Pr_Check_TempFactorId accepts and copies that
 * header's items under it through Save_TempFactorItems. It then saves the header with
 * SP_Web_Factors_InsUp, joins the returned Token to a fixed base address and shortens the result
 * with GetShortURl. A failing step deletes that id's items and moves on to the next header, so the
 * returned list can hold fewer entries than there are headers.
 */
using LorveVik;
using Customer_DataAccess.DataProviders.SendFactor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;

namespace AllaVex.Classes.SendFactor
{
    public class FactorFunc
    {
        /// <summary>
        /// Bounds given in reverse order are swapped, and Random.Next excludes the upper bound, so
        /// (999999999, 111111111) yields a value from 111111111 to 999999998.
        /// </summary>
        public static int GetRandomNumber(int MaxNumber, int MinNumber = 0)
        {
            Random r = new Random();
            if (MinNumber > MaxNumber)
            {
                int a = MinNumber;
                MinNumber = MaxNumber;
                MaxNumber = a;
            }
            return r.Next(MinNumber, MaxNumber);
        }

        /// <summary>
        /// Copies only items whose idFactors equals BradetoFactorId, re-keyed to TempFactorId.
        /// Stops at the first failed insert, leaving rows already written for the caller to delete.
        /// An empty list returns true.
        /// </summary>
        private static bool Save_TempFactorItems(List<Factor_Item> lstOrderItemsInfo, string BradetoFactorId, int TempFactorId)
        {
            for (int i = 0; i < lstOrderItemsInfo.Count; i++)
            {
                try
                {
                    if (lstOrderItemsInfo[i].idFactors == BradetoFactorId)
                    {
                        Factor_Item TempFactorItems = new Factor_Item();
                        // The item id is carried over unchanged, and only idFactors is replaced by
                        // the temporary id.
                        TempFactorItems.id = lstOrderItemsInfo[i].id;
                        TempFactorItems.idFactors = TempFactorId.ToString();
                        TempFactorItems.itemsid = lstOrderItemsInfo[i].itemsid;
                        TempFactorItems.itemsName = lstOrderItemsInfo[i].itemsName;
                        TempFactorItems.itemsCount = lstOrderItemsInfo[i].itemsCount;
                        TempFactorItems.itemsUnit = lstOrderItemsInfo[i].itemsUnit;
                        TempFactorItems.itemsAmount = lstOrderItemsInfo[i].itemsAmount; // (قیمت واحد)
                        TempFactorItems.itemsDiscount = lstOrderItemsInfo[i].itemsDiscount;
                        TempFactorItems.itemsTax = lstOrderItemsInfo[i].itemsTax;
                        if (!DBExecuteCommand.DbInstance.SP_Web_FactorItems_Insert(TempFactorItems))
                            return false;
                    }
                }
                catch (Exception ex)
                {
                    Application_Log.Write_To_LogFile(ex.Message, "Error in Save_TempFactorItems.", ex.StackTrace, "0", "");
                    return false;
                }
            }
            return true;
        }

        public static List<FactorLinkDetail> Save_Factor(List<Factor_Item> factor_Item, List<FactorHeaderDetails> factorHeader)
        {
            List<FactorLinkDetail> factorLinkDetail = new List<FactorLinkDetail>();
            try
            {
                for (int i = 0; i < factorHeader.Count; i++)
                {
                    int TempFactorId = 0;
                    // Starts true so the finally block deletes items only when a later step sets
                    // it false or an exception is caught.
                    bool ResultSaveTempFactorItem = true;
                    try
                    {
                        // Zero marks an id not yet chosen. The negated range, -999999998 to
                        // -111111111, never contains zero, so the loop ends only when the check
                        // accepts an id.
                        while (TempFactorId == 0)
                        {
                            TempFactorId = (GetRandomNumber(999999999, 111111111) * -1);

                            string DuplicateTempFactorId = DBExecuteCommand.DbInstance.Pr_Check_TempFactorId(TempFactorId.ToString());
                            // A check result of "0" or "-1" rejects the id and draws again, and
                            // any other value accepts it.
                            if (DuplicateTempFactorId == "0" || DuplicateTempFactorId == "-1")
                                TempFactorId = 0;
                        }

                        ResultSaveTempFactorItem = Save_TempFactorItems(factor_Item, factorHeader[i].factorId, TempFactorId);
                        if (ResultSaveTempFactorItem)
                        {
                            // This is set on the caller's header object before the insert, so it
                            // stays set even if later steps fail.
                            factorHeader[i].TempFactorId = TempFactorId;

                            DataTable TempFactor = DBExecuteCommand.DbInstance.SP_Web_Factors_InsUp(factorHeader[i]);
                            if (TempFactor == null)
                                ResultSaveTempFactorItem = false;

                            if (ResultSaveTempFactorItem)
                            {
                                string Link = "https://pay.invoice-portal.example/";

                                // An empty token is only logged. The saved items and header are
                                // kept, but this factor gets no entry in the returned list.
                                if (string.IsNullOrEmpty(TempFactor.Rows[0]["Token"].ToString()))
                                {
                                    Application_Log.Write_To_LogFile("Factor Token Is Empty ", "", "", "0", "");
                                }
                                else
                                {
                                    Link = Link + TempFactor.Rows[0]["Token"].ToString();

                                    FactorLinkDetail detail = new FactorLinkDetail();
                                    // GetShortUrl returns the long link when shortening fails, so
                                    // a failed shortening still yields the full link.
                                    detail.FactorLink = GetShortURl.GetShortUrl(Link);
                                    detail.FactorId = factorHeader[i].factorId;

                                    factorLinkDetail.Add(detail);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ResultSaveTempFactorItem = false;
                        Application_Log.Write_To_LogFile(ex.Message, "Error in save factor. FactorId=" + factorHeader[i].factorId, ex.StackTrace, "0", "");
                    }
                    finally
                    {
                        // Only the items are deleted here, and nothing in this method removes a
                        // header row.
                        if (!ResultSaveTempFactorItem)
                            DBExecuteCommand.DbInstance.SP_Web_FactorItems_Del(TempFactorId.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-header try, such as a null header list or a
                // throwing delete in finally, which end the loop early. Links gathered so far are
                // still returned.
                Application_Log.Write_To_LogFile(ex.Message, "FactorFuncs-Save_Factor", ex.StackTrace, "0", "");
            }
            return factorLinkDetail;
        }
    }
}
