/*
 * Implements the edition's data access against SQL Server databases picked per call by name
 * through SQLDBManger.getDbHelper. Each method builds SQL text, runs it through the helper and
 * returns a DataTable, a count or a success flag; no state is kept between calls. Paged lists take
 * page as the number of rows to skip and usually pair with a count method that must use the same
 * filter. Several registration methods ignore DbName and use the database named
 * RalmevelSystemData. Photo detail queries create, fill, read and drop their own uniquely named
 * table within one call.
 */
using DBUtility.DBManager;
using Model;
using Model.WebModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 大客户标准版，数据库为远程库
    /// </summary>
    public class FZNetII64 : BaseWEBEditionName
    {
        #region 批发价

        /// <summary>
        /// 获取批发价类型列表
        /// </summary>
        /// <param name="dBName">数据库名称</param>
        /// <returns></returns>
        public override DataSet GetGrapPriceTypes(string dBName)
        {
            // The command holds two SELECTs, so the returned DataSet has two tables. Tables[0]
            // lists types B and S and Tables[1] lists types K and D, each ordered by SortLevel,
            // and callers must read both tables.
            string sqlCommand = @"SELECT PriceTypeID,DisplayName AS PriceName FROM  PriceType WHERE Type IN ('B','S') ORDER BY SortLevel;
                                       SELECT PriceTypeID,DisplayName AS PriceName FROM  PriceType WHERE Type IN ('K','D') ORDER BY SortLevel;";
            return SQLDBManger.getDbHelper(dBName).Query(sqlCommand);
        }

        /// <summary>
        /// Maps a login to a branch tag through Belrator_User, Employee and Branch. BranchType 4
        /// gives 'JoinShopTag'; any other value, or no branch from the LEFT JOIN, gives
        /// 'HeadquartersTag'. DeleteRALMEVELRights uses the tag as a column name of
        /// Belrator_UserLimitModel, so the two strings must stay equal to those column names.
        /// </summary>
        public override string GetUserGrapBranchType(string loginID, string dbName)
        {
            try
            {

                string sqlCommand = $@"SELECT CASE WHEN br.BranchType = 4 THEN 'JoinShopTag'
                                           ELSE 'HeadquartersTag' END UserType
                                        FROM
                                            Belrator_User wu
                                            INNER JOIN Employee e ON e.TypeId = wu.TypeID_
                                            LEFT JOIN Branch br ON e.BranchId = br.BranchID
                                        Where  wu.LoginID=@LoginID";
                // LoginID is bound as a parameter. Any exception is turned into 'NotType', whether
                // the query fails or ToString is called on a missing result. Callers read
                // 'NotType' as "apply no branch filter".
                return SQLDBManger.getDbHelper(dbName).GetFirstCell(sqlCommand, new SqlParameter("@LoginID", loginID)).ToString();
            }
            catch (Exception)
            {
                return "NotType";
            }
        }

        /// <summary>
        /// Same tag rule as GetUserGrapBranchType, but keyed directly on Employee.TypeId rather
        /// than through Belrator_User. NewOrUpdateUser passes the first comma part of its employee
        /// argument here, and gets 'NotType' on any exception.
        /// </summary>
        public string GetUserGrapBranchTypeByGrapID(string typeID, string dbName)
        {
            try
            {

                string sqlCommand = $@"SELECT CASE WHEN br.BranchType = 4 THEN 'JoinShopTag'
                                            ELSE 'HeadquartersTag' END UserType
                                          FROM
                                             Employee e 
                                            LEFT JOIN Branch br ON e.BranchId = br.BranchID
                                            WHERE e.TypeId=@TypeId";
                return SQLDBManger.getDbHelper(dbName).GetFirstCell(sqlCommand, new SqlParameter("@TypeId", typeID)).ToString();
            }
            catch (Exception)
            {
                return "NotType";
            }
        }

        #endregion

        #region 登录
        /// <summary>
        /// 是否开通消息中心
        /// </summary>
        /// <param name="loginid"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override int OpenMessageRights(string loginid, string DBName)
        {
            int openmessage = 0;
            string sqlCommand = @"  Select COUNT(*) From Belrator_Sysdata where TypeName='UserPower' and TypeValues='是'";
            // The count of UserPower rows set to '是' comes back as text, and messaging is enabled
            // only when that text is exactly "1". A count of 0 gives 0, and so does a count of 2
            // or more.
            if (SQLDBManger.getDbHelper(DBName).sqltoname(sqlCommand, 0) == "1")
            {
                openmessage = 1;
            }
            else
            {
                openmessage = 0;
            }
            return openmessage;
        }
        #endregion

        #region 商品资料
        /// <summary>
        /// Returns how many Belrator_PtypeImage rows match the product and slot number NubCount.
        /// Only the row count is used, so a result above 0 means the slot is occupied even when its
        /// Image column is null.
        /// </summary>
        public override int IfCommoditiesImagesExists(string ptypeid, string nubcount, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Image from Belrator_PtypeImage where PtypeID_='" + ptypeid + "' and NubCount='" + nubcount + "'");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0].Rows.Count;
        }

        public override int AddPtypeImage(string ptypeid, string nub, string ImagePath, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // xiwamaxtime is filled on the server with GETDATE converted by style 121, which gives
            // text in the form yyyy-mm-dd hh:mi:ss.mmm. The method returns ExcueNoQuery's result
            // unchanged.
            strSql.Append(" insert into Belrator_PtypeImage (PtypeID_,NubCount,ImageUrl,xiwamaxtime) values ('" + ptypeid + "','" + nub + "','" + ImagePath + "',CONVERT(VARCHAR(50),GETDATE(),121))");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        /// <summary>
        /// Stores a homepage image in one of three Belrator_DealersSysdata slots: UploadMainImage,
        /// UploadMainImage1 and UploadMainImage2. The slot is chosen from how many of these rows
        /// exist, the image count imagenum and the 1-based position indexnum. UpdateImage2 and
        /// UpdateImage3 create their row when it is missing, while UploadMainImage is only updated.
        /// Combinations not listed, or a row count of 0 or above 3, write nothing and return 0.
        /// </summary>
        public override int UpdateSeal(byte[] imageBytes, string indexnum, int imagenum, string DBName)
        {
            int result = 0;
            StringBuilder sbImages = new StringBuilder();
            sbImages.Append("Select TypeImage From Belrator_DealersSysdata where TypeName in ('UploadMainImage','UploadMainImage1','UploadMainImage2')");
            // Rows.Count counts existing slot rows, not slots that hold image data, so a row with
            // a null TypeImage still counts.
            DataTable dtImages = SQLDBManger.getDbHelper(DBName).Query(sbImages.ToString()).Tables[0];
            // With one slot row, imagenum 1 goes to UploadMainImage1. For imagenum 2, positions 1
            // and 2 go to UploadMainImage1 and UploadMainImage2. For imagenum 3, positions 1, 2
            // and 3 go to UploadMainImage, UploadMainImage1 and UploadMainImage2.
            if (dtImages.Rows.Count == 1)//插入
            {
                if (imagenum == 1)//图片位数
                {

                    result = UpdateImage2(imageBytes, DBName);

                }
                else if (imagenum == 2)
                {
                    if (indexnum == "1")
                    {
                        result = UpdateImage2(imageBytes, DBName);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage3(imageBytes, DBName);
                    }
                }
                else if (imagenum == 3)
                {
                    if (indexnum == "1")
                    {
                        StringBuilder strSqlUpdate = new StringBuilder();
                        strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                        // The SQL names @TypeImage and the bytes travel separately to WriteImage.
                        // If the UploadMainImage row does not exist, this UPDATE matches no row,
                        // because nothing here creates that row.
                        result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage2(imageBytes, DBName);
                    }
                    else if (indexnum == "3")
                    {
                        result = UpdateImage3(imageBytes, DBName);
                    }
                }
            }
            else if (dtImages.Rows.Count == 2)
            {
                if (imagenum == 1)
                {
                    result = UpdateImage3(imageBytes, DBName);
                }
                else if (imagenum == 2)
                {
                    if (indexnum == "1")
                    {
                        StringBuilder strSqlUpdate = new StringBuilder();
                        strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                        result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage3(imageBytes, DBName);
                    }
                }
                else if (imagenum == 3)
                {
                    if (indexnum == "1")
                    {
                        StringBuilder strSqlUpdate = new StringBuilder();
                        strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                        result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage2(imageBytes, DBName);
                    }
                    else if (indexnum == "3")
                    {
                        result = UpdateImage3(imageBytes, DBName);
                    }
                }
            }
            else if (dtImages.Rows.Count == 3)
            {
                if (imagenum == 1)
                {
                    StringBuilder strSqlUpdate = new StringBuilder();
                    strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                    result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                }
                else if (imagenum == 2)
                {
                    if (indexnum == "1")
                    {
                        StringBuilder strSqlUpdate = new StringBuilder();
                        strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                        result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage2(imageBytes, DBName);
                    }
                }
                else if (imagenum == 3)
                {
                    if (indexnum == "1")
                    {
                        StringBuilder strSqlUpdate = new StringBuilder();
                        strSqlUpdate.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage'"));
                        result = SQLDBManger.getDbHelper(DBName).WriteImage(strSqlUpdate.ToString(), imageBytes);
                    }
                    else if (indexnum == "2")
                    {
                        result = UpdateImage2(imageBytes, DBName);
                    }
                    else if (indexnum == "3")
                    {
                        result = UpdateImage3(imageBytes, DBName);
                    }
                }
            }
            return result;
        }

        public override int UpdateImage2(byte[] imageBytes, string DBName)
        {
            StringBuilder strSql5 = new StringBuilder();
            strSql5.Append("Select TypeImage From Belrator_DealersSysdata where TypeName='UploadMainImage1'");
            // The insert's result is not checked. The UPDATE that follows relies on the row being
            // present, either found here or inserted just above.
            if (SQLDBManger.getDbHelper(DBName).Query(strSql5.ToString()).Tables[0].Rows.Count <= 0)//插入
            {

                StringBuilder strSqlInsert = new StringBuilder();
                strSqlInsert.Append(string.Format(@"insert into Belrator_DealersSysdata(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','B系统功能控制','Char','UploadMainImage1','首页图片上传','','');"));
                SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSqlInsert.ToString());
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage1'"));
            return SQLDBManger.getDbHelper(DBName).WriteImage(strSql.ToString(), imageBytes);
        }
        /// <summary>
        /// Same find-or-insert-then-write sequence as UpdateImage2, applied to the UploadMainImage2
        /// row.
        /// </summary>
        public override int UpdateImage3(byte[] imageBytes, string DBName)
        {
            StringBuilder strSql5 = new StringBuilder();
            strSql5.Append("Select TypeImage From Belrator_DealersSysdata where TypeName='UploadMainImage2'");
            if (SQLDBManger.getDbHelper(DBName).Query(strSql5.ToString()).Tables[0].Rows.Count <= 0)//插入
            {
                StringBuilder strSqlInsert = new StringBuilder();
                strSqlInsert.Append(string.Format(@"insert into Belrator_DealersSysdata(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','B系统功能控制','Char','UploadMainImage2','首页图片上传','','');"));
                SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSqlInsert.ToString());
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@TypeImage  where TypeName='UploadMainImage2'"));
            return SQLDBManger.getDbHelper(DBName).WriteImage(strSql.ToString(), imageBytes);
        }

        public override int UpdateCommoditiesImages(string ptypeid, string nub, byte[] imageBytes, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // The SQL references @image for the byte value, which is handed to the helper's Write
            // separately. Product id and slot are placed into the text, and the returned value
            // comes straight from Write.
            strSql.Append("  update  Belrator_PtypeImage set Image=@image where PtypeID_='" + ptypeid + "'and NubCount='" + nub + "'");
            return SQLDBManger.getDbHelper(DBName).Write(strSql.ToString(), imageBytes);
        }

        /// <summary>
        /// Adds a new image as slot 3 by shifting the product's slots. The batch deletes the row
        /// with the lowest Nub, decrements every NubCount of the product, then inserts the new path
        /// with NubCount 3. Trace with slots 1, 2 and 3 where the lowest Nub is slot 1: slot 1 is
        /// removed, 2 and 3 become 1 and 2, and the new row is 3.
        /// </summary>
        public override int NewCommoditiesPhotoes(string ptypeid, string imagePath, string DBName)
        {
            //删除之前添加的
            DbHelperSQL dbHelper = SQLDBManger.getDbHelper(DBName);
            // The slot-1 path is read before the batch runs, because the batch removes or
            // renumbers that row and the file name would be lost.
            string sql = "select ImageUrl FROM  Belrator_PtypeImage where PtypeID_='" + ptypeid + "' and NubCount='1'";
            DataTable dt = dbHelper.Query(sql).Tables[0];
            StringBuilder sb = new StringBuilder();
            sb.Append(" delete  from  Belrator_PtypeImage  where PtypeID_='" + ptypeid + "' and Nub=(select MIN(Nub) from Belrator_PtypeImage where PtypeID_='" + ptypeid + "');");
            sb.Append("update Belrator_PtypeImage set NubCount=(NubCount-1)  where PtypeID_='" + ptypeid + "';");
            sb.Append("insert into Belrator_PtypeImage(PtypeID_,NubCount,ImageUrl,xiwamaxtime) values('" + ptypeid + "','3','" + imagePath + "',CONVERT(VARCHAR(50),GETDATE(),121))");
            int i = dbHelper.ExcueNoQuery(sb.ToString());
            // The old slot-1 file is removed only when the batch reported a positive result and a
            // slot-1 row existed beforehand. A product with no images deletes nothing from disk.
            if (i > 0 && dt.Rows.Count > 0 && dt != null)
            {
                ImageClass.DeletedPtypeImage(dt.Rows[0]["ImageUrl"].ToString());
            }
            return i;
        }

        /// <summary>
        /// With a non-blank ptypeid, returns that product's single slot numcount. With a blank
        /// ptypeid, numcount is ignored and every image row of every product is returned, ordered
        /// by NubCount. ptypeid must not be null, since ToString is called on it.
        /// </summary>
        public override DataTable GetPhotosList(string numcount, string ptypeid, string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder wheresql = new StringBuilder();
            if (ptypeid.ToString().Trim() != "")
            {
                wheresql.Append(" and  PtypeID_='" + ptypeid + "' and NubCount='" + numcount + "'");
            }
            StringBuilder strSql = new StringBuilder();
            // The filter runs straight into 'order by'. That parses only because the filter ends
            // in a closing quote, so keep a trailing delimiter if the filter text changes.
            strSql.Append(" select Nub,PtypeID_,NubCount,ImageUrl from Belrator_PtypeImage where 1=1 " + wheresql + "order by NubCount");
            dt = SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// Returns every image slot of one product, or of all products when ptypeid is blank,
        /// ordered by NubCount. A null ptypeid throws on ToString.
        /// </summary>
        public override DataTable GetPhotosWallList(string ptypeid, string DBName)
        {
            StringBuilder wheresql = new StringBuilder();
            if (ptypeid.ToString().Trim() != "")
            {
                wheresql.Append(" and  PtypeID_='" + ptypeid + "' ");
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT Nub,PtypeID_,NubCount,ImageUrl from Belrator_PtypeImage where 1=1 " + wheresql + " order by NubCount");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Turns pictures stored as bytes in PTypeGraph into image files and slot-1 rows for each
        /// product whose PTypeID starts with typeid. If nothing matches, the result stays true. Any
        /// exception returns false, even after some products were already written.
        /// </summary>
        public override bool InsertImages(string typeid, string DBName, string EditionName)
        {
            try
            {
                bool result = true;
                DbHelperSQL dbHelper = SQLDBManger.getDbHelper(DBName);
                string sql = string.Format(@"select  ptypeid,graph from PTypeGraph Where PTypeID like '{0}%'", typeid);
                // When EditionName contains FZNET in any case, rows are limited to RepID values
                // that are the maximum RepID of some PTypeID, which leaves one picture per
                // product. EditionName must not be null, because ToUpper is called on it.
                if (EditionName.ToUpper().Contains("FZNET"))
                {
                    sql = string.Format(@"select  ptypeid,graph from PTypeGraph Where PTypeID like '{0}%'  
                                            and RepID IN (SELECT MAX(RepID) FROM PTypeGraph GROUP BY PTypeID) ", typeid);
                }
                DataTable dt = dbHelper.Query(sql).Tables[0];
                if (dt.Rows.Count > 0 && dt != null)
                {
                    string strPath = HttpContext.Current.Server.MapPath("~/");
                    foreach (DataRow dr in dt.Rows)
                    {
                        // SavePtypeImage gets the graph value as a byte array, or null when the
                        // column holds anything else because of the 'as' cast. The path it returns
                        // is what goes into ImageUrl.
                        string path = ImageClass.SavePtypeImage(dr["graph"] as byte[], DBName);
                        string ptypeID = dr["ptypeid"].ToString();
                        string sql0 = "select ImageUrl FROM  Belrator_PtypeImage where PtypeID_='" + ptypeID + "' and NubCount='1'";
                        DataTable dt0 = dbHelper.Query(sql0).Tables[0];
                        // The old slot-1 row is deleted and the new one inserted in one batch.
                        // result is overwritten for every product, so the return value reflects
                        // only the last product processed.
                        string sql1 = "delete from Belrator_PtypeImage where NubCount='1' and PtypeID_='" + ptypeID + "';" +
                            "insert into Belrator_PtypeImage (PtypeID_,NubCount,ImageUrl,xiwamaxtime) values ('" + ptypeID + "','1','" + path + "',CONVERT(VARCHAR(50),GETDATE(),121))";
                        result = dbHelper.ExcueNoQuery(sql1) > 0;
                        // The previous file is removed only after a positive batch result, so a
                        // failed insert leaves the old file on disk.
                        if (result && dt0.Rows.Count > 0 && dt0 != null)
                        {
                            ImageClass.DeletedPtypeImage(dt0.Rows[0]["ImageUrl"].ToString());
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override DataTable GetUnitName(string typeid, string DBName)
        {
            // Lists unit ids and names from Belrator_PTypeUnits for one product id, with no
            // deleted filter.
            string strSql = string.Format(@"  select UnitID_,UnitName from Belrator_PTypeUnits  where PTypeID_='{0}'", typeid);
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }

        public override int SaveStockStandard(string value1, string value2, string typeid, string DBName)
        {
            // Replaces the product's stock standard: the delete and insert run in one batch, so
            // each call leaves one row from this method. The insert names no columns, so the
            // table's column order must be product id, value1, value2.
            string strSql = "delete from Belrator_PtypeStockStandards where ptypeid='" + typeid + "' ;";
            strSql += " insert into Belrator_PtypeStockStandards values('" + typeid + "','" + value1 + "','" + value2 + "')";
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql);
        }

        /// <summary>
        /// Pages non-deleted leaf products (SONNUM '0'). With search text, FullName or UserCode is
        /// matched anywhere in the tree. Otherwise products under parent parid with TYPEID starting
        /// with typeid are listed. When contion holds anything except empty or "null", the parent
        /// test widens to every PARID starting with typeid. count receives the number of distinct
        /// matching TYPEIDs.
        /// </summary>
        public override DataTable GetCommoditiesInfo(int page, int pagesize, ref int count, string parid, string typeid,
            string contion, string search, string DBName)
        {
            string strwhere = "";
            if (!string.IsNullOrEmpty(search))
            {
                strwhere = " AND SONNUM='0' and  a.deleted=0 AND (a.FullName like '%" + search + "%' or a.UserCode like '%" + search + "%')";
            }
            else
            {
                strwhere = "  AND PARID='" + parid + "' AND (A.TYPEID LIKE '" + typeid + "%' AND SONNUM='0') and  a.deleted=0  ";
                string type = contion;
                if (!string.IsNullOrEmpty(type) && type != "null")
                {
                    // The widened filter replaces the exact parent test, so the list reaches every
                    // depth below typeid instead of only direct children.
                    strwhere = "  AND  PARID LIKE '" + typeid + "%' AND (A.TYPEID LIKE '" + typeid + "%' AND SONNUM='0') and  a.deleted=0  ";
                }
            }


            // The total is the row count of a DISTINCT TYPEID query rather than COUNT(*), because
            // the LEFT JOIN to the image table yields one row per image slot. A product with three
            // image rows still counts once.
            string strsql = string.Format(@"SELECT DISTINCT TYPEID FROM PTYPE A LEFT JOIN BELRATOR_PTYPEIMAGE B ON A.TYPEID=B.PTYPEID_ WHERE 1=1 {0}", strwhere);
            //记录总数
            count = SQLDBManger.getDbHelper(DBName).Query(strsql).Tables[0].Rows.Count;


            StringBuilder strSql = new StringBuilder();
            // page is the number of rows to skip, not a page index. With pagesize 10 and page 20,
            // rows whose TYPEID is among the first 20 are excluded and the next 10 are returned,
            // giving rows 21 to 30. ISIMG is '有' when a joined image row exists and '无' otherwise.
            // DISTINCT folds a product's image-row duplicates into one row.
            strSql.Append(string.Format(@"SELECT DISTINCT TOP {1}  A.PORDER,A.TYPEID TYPEID_,PARID,LEVEAL,SONNUM,SONCOUNT,USERCODE,'' AS BARCODE,FULLNAME, STANDARD,TYPE,AREA,NAME NAMEPY,
                              '0' AS USELIFEDAY,'' AS PERMITNO,''AS UNIT1, '' AS COLORIDLIST,'' AS SIZEIDLIST,COMMENT,'' ROWINDEX ,'' AS OBLIGATETAG,
                                CASE WHEN B.NUB IS NULL THEN '无' ELSE '有' END AS ISIMG  FROM  PTYPE A 
                                LEFT JOIN BELRATOR_PTYPEIMAGE B ON A.TYPEID=B.PTYPEID_
                                WHERE A.DELETED=0  {0} AND  A.TYPEID NOT IN (SELECT TOP {2}  TYPEID_  FROM(
		                            SELECT DISTINCT A.TYPEID TYPEID_ 
			                        FROM  PTYPE A WHERE  A.DELETED=0 {0} )T ORDER BY A.PORDER
                                    ) ORDER BY A.PORDER", strwhere, pagesize, page));
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        public override DataTable GetRALMEVELCommoditiesTreeList(string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the same column shape as GetCommoditiesInfo: FullName is exposed as name,
            // and the filler columns are fixed blanks or '0'. Only non-deleted products with a
            // level other than 0 are included.
            strSql.Append(@"select A.TypeID TypeID_,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName name,
	                                                    Standard,Type,Area,name NamePy,'0' as UseLifeDay,'' as PerMitNo,''as Unit1,
	                                                    '' as ColorIdList,'' as SizeIdList,Comment,'' rowindex from PType a where 
	                                                    a.leveal != 0 and    a.deleted=0 ");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        public override string GetTagsName(string ptypeid, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            string names = "";
            // Joins the product's tag links to the tag table. select * brings columns from both
            // tables, but only Classname is read.
            strSql.Append(" select * from Belrator_PtypeClass_Related a join Belrator_PtypeClass b on a.ptypeclassid=b.nub where a.Ptypeid_ = '" + ptypeid + "'");
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    names = names + dt.Rows[i]["Classname"] + "，";
                }
            }
            // Joins tag names with a full-width comma. Trace for tags A and B: the loop builds
            // "A，B，" and TrimEnd removes the final comma, giving "A，B". A product with no tags
            // gives an empty string.
            return names.TrimEnd('，');
        }

        public override DataTable GetTagsList(int page, int pagesize, ref int count, string strWhere, string DBName)
        {

            // strWhere is a raw SQL fragment placed after WHERE 1=1, so it must start with AND or
            // be empty. The (int) cast unboxes the helper's result and needs an Int32, which
            // COUNT(*) yields on SQL Server.
            string sqlCommand = string.Format(@"SELECT COUNT(*) FROM BELRATOR_PTYPECLASS WHERE 1=1 {0}", strWhere);
            //记录总数
            count = (int)(SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand));


            //查询列表
            StringBuilder strSql = new StringBuilder();
            // page is the number of tag rows skipped, matched by NUB, and pagesize is how many
            // follow. The same strWhere is applied to both the outer query and the skip subquery,
            // so both see the same filtered set.
            strSql.Append(string.Format(@"
                                    SELECT TOP {1} NUB,CLASSNAME,CLASSTYPE,COMMENT,DELETED,ISSTOP,XIWAMAXTIME  
	                                    FROM BELRATOR_PTYPECLASS
                                    WHERE 1=1 {0} AND NUB NOT IN 
	                                    (
	                                    SELECT TOP {2} NUB
		                                    FROM BELRATOR_PTYPECLASS
	                                    WHERE 1=1 {0}
	                                    )", strWhere, pagesize, page));

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }


        public override int TagsIsExitsts(string classname, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from Belrator_PtypeClass where Classname='" + classname + "' and deleted=0");
            // Counts non-deleted tags with exactly this Classname. Any result above 0 means the
            // name is taken.
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0].Rows.Count;
        }

        public override int UpdateTags(string operation, string nub, string classname, string comment, string DBName)
        {
            // Only the exact text "new" inserts, with a caller-supplied Nub and Deleted and Isstop
            // both '0'. Any other operation, including null, updates the name and comment of the
            // row with that Nub.
            if (operation == "new")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" insert into Belrator_PtypeClass(Nub,Classname,Comment,Deleted,Isstop) values('" + nub + "','" + classname + "','" + comment + "','0','0')");
                return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
            }
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append(" update Belrator_PtypeClass set Classname='" + classname + "',Comment='" + comment + "' where Nub='" + nub + "'");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql2.ToString());
        }

        public override int DeleteTags(string nub, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Hard-deletes the tag and every product link to it in one batch; no soft-delete flag
            // is used here.
            strSql.Append(" delete from Belrator_PtypeClass where nub='" + nub + "';"+
                "delete from Belrator_PtypeClass_Related where ptypeclassid='" + nub + "';");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        public override int DeleteRelationship(string ptypeid, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes every tag link of one product, whatever the tag.
            strSql.Append(" delete from Belrator_PtypeClass_Related  where Ptypeid_='" + ptypeid + "'");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        public override int ExistsRelationship(string ptypeid, string classid, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the number of link rows for this product and tag pair; 0 means they are not
            // linked.
            strSql.Append(" select * from Belrator_PtypeClass_Related where Ptypeid_='" + ptypeid + "' and PtypeclassId='" + classid + "'");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0].Rows.Count;
        }

        public override int NewRelationship(string nub, string ptypeid, string classid, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Inserts a link with a caller-supplied Nub and Deleted '0'. This method does not
            // check for an existing link itself.
            strSql.Append(" insert into Belrator_PtypeClass_Related(Nub,Ptypeid_,Ptypeclassid,Deleted) values('" + nub + "','" + ptypeid + "','" + classid + "','0')");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        /// <summary>
        /// Deletes one image slot of a product and renumbers the rest so the remaining slots run
        /// from 1. Returns true when no renumbering is needed, or when the renumbering batch
        /// reports a positive result.
        /// </summary>
        public override bool DeleteCommoditiesPhotoes(string ptypeid, string count, string DBName)
        {
            //删除之前添加的
            DbHelperSQL dbHelper = SQLDBManger.getDbHelper(DBName);
            // One batch both reads the slot's ImageUrl and deletes the row, so Tables[0] holds the
            // path captured before the delete.
            string sql = string.Format(@"select ImageUrl FROM  Belrator_PtypeImage where PtypeID_='{0}' and NubCount='{1}';
                                                           delete from Belrator_PtypeImage where PtypeID_='{0}' and NubCount='{1}'",
                                                           ptypeid, count);
            DataTable dt = dbHelper.Query(sql).Tables[0];
            if (dt.Rows.Count > 0 && dt != null)
            {
                string path = dt.Rows[0]["ImageUrl"].ToString();
                // The stored ImageUrl is used directly as a file system path, and a path with no
                // file behind it is passed over. NewCommoditiesPhotoes removes files through
                // ImageClass instead.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Belrator_PtypeImage where PtypeID_='" + ptypeid + "'");
            // i counts the slots left after the delete.
            int i = dbHelper.Query(strSql.ToString()).Tables[0].Rows.Count;
            StringBuilder sb = new StringBuilder();
            // Two slots left. Trace with slots 1, 2 and 3 when count is "1": slots 2 and 3 remain
            // and become 1 and 2. When count is "2", slot 3 becomes 2. When count is "3", slots 1
            // and 2 already run in order and true is returned.
            if (i == 2)
            {
                if (count == "1")
                {
                    sb.Append("update Belrator_PtypeImage set NubCount='1' where PtypeID_='" + ptypeid + "' and NubCount='2';" +
                    "update Belrator_PtypeImage set NubCount = '2' where PtypeID_ = '" + ptypeid + "' and NubCount = '3'");
                }
                else if (count == "2")
                {
                    sb.Append("update Belrator_PtypeImage set NubCount = '2' where PtypeID_ = '" + ptypeid + "' and NubCount = '3'");
                }
                else
                {
                    return true;
                }
            }
            else if (i == 1)
            {
                // One slot left: it becomes slot 1, whatever its number was. With 0 or 3 and more
                // rows left, the method returns true without updating.
                sb.Append("update Belrator_PtypeImage set NubCount='1' where PtypeID_='" + ptypeid + "';");
            }
            else
                return true;
            return dbHelper.ExcueNoQuery(sb.ToString()) > 0;
        }
        #endregion

        #region 智能注册生成器
        /// <summary>
        /// This edition reports no stock standard setting and always returns an empty string.
        /// </summary>
        public override string IsStockStandards(string DBName)
        {
            return "";
        }
        #endregion

        #region 用户权限
        /// <summary>
        /// 更新员工会计号
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="fullname"></param>
        /// <param name="DBName"></param>
        public override int SetProducer(string btypeid, string fullname, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Assigns btypeid and fullname to TypeID_, FullName, ETypeID_ and EFullName of every
            // non-deleted Belrator_User row whose TypeID_ is empty or null, except SysType '8'.
            // Already linked accounts are left untouched, and the method returns ExcueNoQuery's
            // result.
            strSql.Append(@" update  Belrator_User set   TypeID_='" + btypeid + "',FullName='" + fullname + "',EFullName='" + fullname + "' " +
                                ",ETypeID_='" + btypeid + "'   where Deleted='0' AND (TypeID_='' OR TypeID_ IS NULL) AND SysType!='8' ");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }


        /// <summary>
        /// 批量导入员工
        /// </summary>
        /// <param name="DBName"></param>
        public override int PLImportEmploee(string DBName, ref string fullName, string etypeid)
        {
            // Creates Belrator_User accounts for the employees selected by etypeid, a
            // ';'-separated list of 'typeid,…' items. It returns how many accounts were queued,
            // and appends the names of skipped duplicates to fullName, comma-separated.
            string commlist = string.Empty;
            if (!string.IsNullOrEmpty(etypeid))
            {
                string[] list = etypeid.Split(';');
                for (int i = 0; i < list.Length; i++)
                {
                    // Only the text before each item's first comma is used as an employee TypeId
                    // prefix. An item without a comma makes Substring throw
                    // ArgumentOutOfRangeException.
                    string typeid = list[i].Substring(0, list[i].IndexOf(','));
                    if (typeid == "00000")
                    {
                        // The item "00000" adds 'e.soncount =0' with no prefix test, joined with
                        // 'or' unless it is the first item, so it selects every employee with
                        // soncount 0.
                        commlist += string.Format((i == 0 ? "" : " or") + "  e.soncount ={0}",0);
                    }
                    else if (i == 0)
                    {
                        // Trace for "00001,1;00002,2": the list becomes "e.typeid like '00001%'
                        // and e.soncount ='0' or e.typeid like '00002%' and e.soncount ='0'". AND
                        // binds tighter than OR in SQL, so each prefix stays paired with its
                        // soncount test.
                        commlist += string.Format(" e.typeid like '{0}%' and e.soncount ='0'", typeid);
                    }
                    else
                    {
                        commlist += string.Format(" or e.typeid like '{0}%' and e.soncount ='0'", typeid);
                    }

                }
            }

            // Candidates are employees whose Parid is not '0' and whose TypeId is not already the
            // LoginID of an active, non-deleted account. The built list sits in parentheses so its
            // ORs do not escape the other conditions.
            string sql = string.Format(@"SELECT e.typeId,e.FullName ,e.Comment , UserCode 
                                                                 FROM  Employee e
                                                                WHERE Parid !='0'  AND e.TypeId NOT IN   (SELECT LoginID FROM Belrator_User WHERE IsStop=0 AND Deleted=0 )  and ({0})  ", commlist);

            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
            int count = 0;
            if (dt.Rows.Count > 0)
            {
                DataTable newDT = new DataTable();
                sql = string.Empty;
                string lid = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A second check per employee skips anyone whose TypeId or FullName is already
                    // used by a non-deleted account, including stopped ones. The first query only
                    // excluded active logins, so this catches stopped accounts and name clashes.
                    string sql1 = "SELECT * FROM Belrator_User WHERE Deleted=0 AND (LoginID='" + dt.Rows[i]["typeId"].ToString() + "' OR LoginName='" + dt.Rows[i]["FullName"].ToString() + "') ";
                    if (SQLDBManger.getDbHelper(DBName).Query(sql1).Tables[0].Rows.Count > 0)
                    {
                        fullName = fullName + dt.Rows[i]["FullName"].ToString() + ",";
                        lid = dt.Rows[i]["typeId"].ToString() + "_1";
                    }
                    else
                    {
                        lid = dt.Rows[i]["typeId"].ToString();
                        count++;
                        // Each new account gets SysType '0', loginset '1' and LoginID equal to the
                        // employee TypeId, with name, comment and code copied from the employee. A
                        // Belrator_UserRight row with LoginID '00000' and RightID set to the new
                        // id is queued alongside it.
                        sql += @" Insert Into Belrator_User(SysType,LoginID,LoginName,loginset,Comment,LoginCode)
                            values('0','" + lid + "','" + dt.Rows[i]["FullName"].ToString() + "','1','" + dt.Rows[i]["Comment"].ToString() + "','" + dt.Rows[i]["UserCode"].ToString() + "') ;";
                        sql += "insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) values('00000','" + lid + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ;";
                    }
                }
                if (!string.IsNullOrEmpty(fullName))
                {
                    // Drops the final comma. fullName is passed by ref and is not cleared first,
                    // so text the caller passed in stays in front of the new names.
                    fullName = fullName.Remove(fullName.Length - 1, 1);
                }
                if (count > 0)
                {
                    // All queued statements run as one batch, and only when at least one account
                    // was queued. The return value is the queued count, not the helper's result.
                    SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sql);
                }
            }
            return count;
        }

        /// <summary>
        ///  用戶權限分配范圍
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override string IsUserPower(string DBName)
        {
            string sql = @"  Select COUNT(*) From Belrator_Sysdata where TypeName='UserPower' and TypeValues='是'";
            // Returns the raw count text of UserPower rows set to '是'. OpenMessageRights maps the
            // same count to 1 or 0 instead.
            return SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
        }

        public override DataTable GetRALMEVELUserRightsList(int page, int pagesize, ref int count, string DBName)
        {

            // The total covers every non-deleted account except SysType '8', using the same joins
            // as the page query, so join duplicates are counted the same way in both. The (int)
            // cast needs an Int32 result.
            string strSqlCount = @"SELECT COUNT(*) FROM BELRATOR_USER A  LEFT JOIN LOGINUSER B ON A.TYPEID_=B.ETYPEID LEFT JOIN EMPLOYEE C 
                                ON C.TYPEID=B.ETYPEID WHERE SYSTYPE<>'8' AND A.DELETED='0'";
            //记录总数
            count = (int)(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSqlCount));

            // Placeholder {2} holds the ORDER BY clause and is used both inside the skip
            // subquery's TOP and at the end. Trace: pagesize 15 and page 15 skip the first 15
            // accounts by NUM and return the 16th to 30th. BINDINGPNONEMODE shows '有' when a
            // device is bound and '无' when it is empty or null.
            string strSql = string.Format(@" SELECT TOP {0} a.LoginCode,SYSTYPE,A.LoginTimeControl,A.NUM,CASE WHEN A.BINDINGPNONEMODE ='' OR A.BINDINGPNONEMODE IS NULL THEN '无' ELSE '有' END BINDINGPNONEMODE
                                        ,STYPEID_,A.ETYPEID_,A.EFULLNAME,C.FULLNAME AS FULLNAME,A.LOGINID AS LID,A.LOGINNAME,B.ETYPEID TYPEID_,A.ISSTOP,A.LOGINSET
                                        ,A.PASSWORD,A.COMMENT,RetailEffaceDigit,RetailEffaceType  FROM BELRATOR_USER A LEFT JOIN LOGINUSER B ON A.TYPEID_=B.ETYPEID LEFT JOIN EMPLOYEE C 
                                        ON C.TYPEID=B.ETYPEID WHERE SYSTYPE<>'8' AND  A.DELETED='0' AND A.NUM NOT IN (SELECT TOP {1} A.NUM  
                                        FROM BELRATOR_USER A LEFT JOIN LOGINUSER B ON A.TYPEID_=B.ETYPEID LEFT JOIN EMPLOYEE C ON C.TYPEID=B.ETYPEID WHERE SYSTYPE<>'8' AND A.DELETED='0'  {2})  {2}", pagesize, page, " ORDER BY A.NUM ASC ");

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Lists registered devices with deleted '0', '1' or null for the given Virtual, or for
        /// empty or null Virtual when VirualName is empty. Each device is LEFT JOINed to account
        /// typeid only when that account is bound to its IMIE, so BINDINGPNONEMODE is filled only
        /// on the bound device's row. typeid is also echoed as a constant TYPEID column.
        /// </summary>
        public override DataTable GetisstopUserRegister(string typeid, string VirualName, string DBName)
        {
            string virual = "";
            if (!string.IsNullOrEmpty(VirualName))
            {
                virual = " AND Virtual='" + VirualName + "' ";
            }
            else
            {
                virual = " AND (Virtual is null or Virtual='') ";
            }
            string strSql = "SELECT GUID,USEPEOPLE,IMIE,PHONETYPE,PHONETEL,LOGINDATE,U.BINDINGPNONEMODE,'" + typeid + "' TYPEID FROM  BELRATOR_REGISTERUSER R LEFT JOIN BELRATOR_USER U ON R.IMIE=U.BINDINGPNONEMODE AND U.LoginID='"
                + typeid + "' WHERE  1=1  AND (R.DELETED='0' OR R.DELETED='1'  OR R.DELETED IS NULL) " + virual + "  ORDER BY R.NUM  ";
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        public override bool updateBindingPnoneMode(string loginid, string guid, string DBName)
        {
            // Binds the login to the IMIE of the device with this guid through a subquery. If no
            // device has that guid, the subquery yields null: BindingPnoneMode becomes null and
            // the row still counts as updated.
            string sql = "UPDATE belrator_user SET BindingPnoneMode =  (SELECT Imie FROM Belrator_RegisterUser WHERE guid='" + guid + "') WHERE LoginID='" + loginid + "'";
            int i = SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sql);
            if (i <= 0)
            {
                return false;
            }
            return true;
        }

        public override bool delBindingPnoneMode(string loginid, string DBName)
        {
            // Unbinding writes an empty string rather than null. GetRALMEVELUserRightsList shows
            // both values as '无'.
            string sql = "UPDATE belrator_user SET BindingPnoneMode ='' WHERE LoginID='" + loginid + "'";
            int i = SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sql);
            if (i <= 0)
            {
                return false;
            }
            return true;
        }

        public override DataTable GetRALMEVELPriceRightsList(string userid, string DBName)
        {
            // Builds the price type list with two codes rewritten: PriceTypeID 'LSSJ1' becomes
            // 'RetailPrice' and 'ZDSJ' becomes '88881'. A fixed '88881' row named '最低售价' is also
            // added. Only types listed in Belrator_PriceTypeEnabled, plus '88881', 'RetailPrice'
            // and 'VipPrice', are kept. IsCheck is 1 when the user has a limit row for the type
            // and -1 otherwise. DISTINCT merges the two '88881' rows only when their names are
            // equal.
            string strSql = @"SELECT DISTINCT t.PriceType,CASE WHEN upl.loginid IS NULL THEN -1 ELSE 1 END AS IsCheck,t.PriceName FROM 
                                        (
	                                        SELECT CASE WHEN PriceTypeID ='LSSJ1' THEN 'RetailPrice' WHEN PriceTypeID ='ZDSJ' THEN '88881' ELSE PriceTypeID  END  PriceType,DisplayName PriceName
	                                        FROM PriceType 
	                                        UNION ALL  
	                                        SELECT '88881' PriceType,'最低售价' FullName
                                        ) T
                                        LEFT JOIN Belrator_UserPriceLimit upl ON T.PriceType = upl.PriceType AND upl.loginid='" + userid + @"'
                                        WHERE  T.PriceType IN (
                                                    SELECT PriceType FROM Belrator_PriceTypeEnabled 
                                                    UNION ALL SELECT '88881' 
                                                    UNION ALL SELECT 'RetailPrice'
                                                    UNION ALL SELECT 'VipPrice');";
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Stores a user's price limits; all statements run together through ExecuteSqlTran. In
        /// 'AllCheck' mode the whole set is replaced with every listed item, and IsCheck is
        /// ignored. In any other mode, only the listed types are touched, and unlisted types keep
        /// their rows.
        /// </summary>
        public override int UpdateRALMEVELPriceRights(string loginID, List<ReqUserPriceLimits> priceLimits, string type, string dbName)
        {
            List<string> sql = new List<string>();
            if (type == "AllCheck")
            {
                sql.Add("DELETE FROM Belrator_UserPriceLimit WHERE loginID='" + loginID + "';");
                foreach (var item in priceLimits)
                {
                    sql.Add(@"INSERT INTO Belrator_UserPriceLimit (loginid,PriceType,FullName) values ('" + loginID +
                                      "','" + item.PriceType + "','" + item.PriceName + "');");
                }
            }
            else
            {
                // Trace for items A with IsCheck "1" and B with IsCheck "0": the statements are
                // delete A, insert A, delete B. A ends up allowed, B ends up removed, and other
                // types are unchanged.
                foreach (var item in priceLimits)
                {
                    sql.Add("DELETE FROM Belrator_UserPriceLimit WHERE loginID='" + loginID + "' AND PriceType='" + item.PriceType + "';");
                    if (item.IsCheck == "1")
                    {
                        sql.Add(@"INSERT INTO Belrator_UserPriceLimit (loginid,PriceType,FullName) values ('" + loginID +
                                "','" + item.PriceType + "','" + item.PriceName + "');");
                    }
                }
            }
            return SQLDBManger.getDbHelper(dbName).ExecuteSqlTran(sql);
        }

        public override DataTable GetFastSetCommoditiesRights(string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every non-deleted product group; the query is the same as in
            // GetFastCommodities.
            strSql.Append(@"select * from Belrator_PtypeGroup where Deleted=0 ");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }


        /// <summary>
        /// 快速设置员工商品权限
        /// </summary> 
        public override DataTable GetRALMEVELCommoditiesRightsList(string sqlWhere, string order, string ParId, string UserId, string DBName)
        {
            // Returns one level of the product tree with a right state PZT per node for UserId. An
            // empty ParId gives level '0' nodes; otherwise the children of ParId are returned.
            // UserId '00000' gets PZT '2' on every node.
            string strSql = ""; //结果

            string parId = ""; //上层Id
            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = "";
            string pusercode = "";
            if (ParId != "")
            {
                parId = " and p.ParId='" + ParId + "'";
            }
            if (ParId == "")
            {
                parId = " and p.leveal='0' ";
            }
            // These fixed fragments fill the format slots: {0} is the id column, {1} sonnum, {4}
            // fullname and {5} usercode, which is also the sort key. {2} is UserId and {3} the
            // level filter, and slot positions must stay aligned with the argument list.
            TypeID_ = "P.typeid  ";
            Psonnum = "P.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                strSql = string.Format("select  P.typeid , parid,{1} Psonnum,{5} Pusercode,{0} PCode,{0} Ptypeid, {4} Pfullname, PZT='2' from Ptype P left join Belrator_PRight T on T.RightID={0} and  t.etypeid='{2}' where p.deleted!='1' {3} order by {5}",  TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
            }
            else
            {
                // The state of the user's RightId '00000' row in Belrator_PRight picks the query.
                // "2" sets PZT to '2' on every node and "0" leaves PZT empty. Any other text,
                // including whatever the helper returns for a missing row, takes each node's own
                // RState, which is null where the user has no row.
                string sql = "Select RState From Belrator_PRight where etypeid='" + UserId + "' and RightId='00000'";
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {
                    strSql = string.Format("select P.typeid , parid, {0} Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='2' from Ptype P where p.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = string.Format("select  P.typeid , parid, {0} Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='' from Ptype P where p.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    strSql = string.Format("select  P.typeid , parid, {0} Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,T.RState PZT from Ptype P left join Belrator_PRight T on T.RightID={0} and  t.etypeid='{2}' where p.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }
        public override DataTable GetCommoditiesByGroup(string PtypeCode, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the non-deleted item rows of one product group, matched on the PtypeId
            // column.
            strSql.Append(string.Format(@"  select * from Belrator_PtypeGroupSet where PtypeId='{0}' and Deleted='0'", PtypeCode));
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        public override int UpdateRALMEVELCommoditiesRights(string EditionName, string PCode, string PZT, string UserId, string DBName)
        {
            // Runs stored procedure PR_Belrator_SetBaseRight with RightMode 'P', the user, the
            // node id, the new state and the edition name. Returns 1 when IsRunProcedure reports
            // true and 0 otherwise. The other base right updates below differ only in RightMode:
            // 'B', 'K', 'A', 'E' and 'S'.
            string rightMode = "P";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", PCode);
            para[3] = new SqlParameter("@RState", PZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Company version of GetRALMEVELCommoditiesRightsList, using Btype and Belrator_BRight.
        /// The same three-way state rule applies, but with an empty ParId the top level is leveal
        /// '1' rather than '0'.
        /// </summary>
        public override DataTable GetWTCompaniesRights(string sqlWhere, string order, string ParId, string UserId, string DBName)
        {
            string strSql = ""; //结果

            string parId = ""; //上层Id
            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = "";
            string pusercode = "";
            if (ParId != "")
            {
                parId = " and b.ParId='" + ParId + "'";
            }
            if (ParId == "")
            {
                parId = " and b.leveal='1' ";
            }
            TypeID_ = "B.typeid  ";
            Psonnum = "B.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                strSql = string.Format("select B.typeid,parid , {0}Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='2' from Btype B left join Belrator_BRight T on T.RightID={0}  and  t.etypeid='{2}' where B.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
            }
            else
            {
                string sql = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                // As in the product version, "2" and "0" fix the state for every node, and any
                // other value joins Belrator_BRight per node.
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {
                    strSql = string.Format("select  B.typeid, parid, {0}Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='2' from Btype B where B.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = string.Format("select  B.typeid, parid, {0}Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='' from Btype B where B.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    strSql = string.Format("select  B.typeid,parid , {0}Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,T.RState PZT from Btype B left join Belrator_BRight T on T.RightID={0} and  t.etypeid='{2}' where B.deleted!='1' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }

        //修改往来单位的权限值WLTtabBase15
        public override int UpdateRALMEVELCompaniesRights(string EditionName, string BCode, string BZT, string UserId, string DBName)
        {
            // Same procedure call as UpdateRALMEVELCommoditiesRights, with RightMode 'B' and the
            // company id passed as @szTypeID.
            string rightMode = "B";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", BCode);
            para[3] = new SqlParameter("@RState", BZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 仓库权限
        /// </summary> 
        public override DataTable GetRALMEVELWarehousesRights(string sqlWhere, string order, string ParId, string UserId, string DBName)
        {
            // Warehouse version using Stock and Belrator_KRight. The top level is leveal '0', and
            // the stock with TypeID '99999' is excluded in every branch.
            string strSql = ""; //结果

            string parId = ""; //上层Id
            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = "";
            string pusercode = "";
            if (ParId != "")
            {
                parId = " and k.ParId='" + ParId + "'";
            }
            if (ParId == "")
            {
                parId = " and k.leveal='0' ";
            }
            TypeID_ = "K.typeid  ";
            Psonnum = "K.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                strSql = string.Format("select  K.typeid, parid, {0} Ptypeid,{1} PSonnum,{5} Pusercode,{0} PCode,{4} Pfullname, PZT='2'  from Stock K left join Belrator_KRight T on T.RightID={0} and   t.etypeid='{2}' where K.deleted!='1' {3} and k.TypeID!='99999' order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
            }
            else
            {
                string sql = "Select RState From Belrator_KRight where etypeid='" + UserId + "' and RightId='00000'";
                // The user's RightId '00000' state in Belrator_KRight picks between all '2', all
                // empty, or per-node RState, as in the product version.
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {
                    strSql = string.Format("select K.typeid,parid ,{0} Ptypeid,{1} PSonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='2' from Stock K where K.deleted!='1'  and k.TypeID!='99999' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = string.Format("select K.typeid,parid, {0} Ptypeid,{1} PSonnum,{5} Pusercode,{0} PCode,{4} Pfullname,PZT='' from Stock K where K.deleted!='1'  and k.TypeID!='99999' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    strSql = string.Format("select  K.typeid,parid, {0} Ptypeid,{1} PSonnum,{5} Pusercode,{0} PCode,{4} Pfullname,T.RState PZT  from Stock K left join Belrator_KRight T on T.RightID={0} and   t.etypeid='{2}' where K.deleted!='1'  and k.TypeID!='99999' {3} order by {5}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }

        //仓库权限的修改 WLTtabBase15
        public override int UpdateRALMEVELWarehousesRights(string EditionName, string SCode, string SZT, string UserId, string DBName)
        {
            // Same procedure call, with RightMode 'K' for the warehouse id.
            string rightMode = "K";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", SCode);
            para[3] = new SqlParameter("@RState", SZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 银行账户权限查询 WLTtabBase04
        /// </summary> 
        public override DataTable GetRALMEVELBankRights(string typeId, string UserId, string aparid, string type, string DBName)
        {
            // Lists ATYPE accounts under typeId, or the top level when typeId is empty, with a
            // right state SZT. The list is limited to accounts whose BranchID starts with the
            // BranchId of the employee linked to the user's first Belrator_User row.
            string strSql = ""; //结果

            string parId = ""; //上层Id
            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = "";
            string pusercode = "";
            DataTable dt = new DataTable();
            if (typeId != "")
            {
                parId = " and A.ParId='" + typeId + "'";
            }
            if (typeId == "")
            {
                parId = " and A.leveal='0' ";
            }
            string Branch_sql = "";     // 加上公司权限sql

            // If that employee has no BranchId, the subquery gives null. Under SQL Server's
            // default null concatenation, null + '%' is null and LIKE null matches nothing, so the
            // list comes back empty.
            Branch_sql = "  AND a.BranchID like (SELECT BranchId FROM  dbo.Employee WHERE TypeId =(SELECT TOP 1 TypeID_ FROM  dbo.Belrator_User WHERE LoginID='" + UserId + "'))+'%' ";

            // 现金银行特定编码
            if (typeId == "00000")
            {
                // "00000" is tested first and gets the 00001/00004 prefix filter. Any other typeId
                // of five or more characters gets the four-prefix filter below, which is ANDed
                // with its ParId test.
                parId += " and (A.typeid like '00001%' or A.typeid like '00004%' )";
            }
            else if (typeId.Length >= 5)
            {
                // Trace: typeId '0000100003' has length 10, so its children must also match one of
                // these prefixes. The last alternative has no '%' and matches that one id exactly.
                parId += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400003%' OR A.typeid like '0000200005')      ";
            }

            TypeID_ = "A.typeid  ";
            Psonnum = "A.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                // UserId '00000' gets SZT '2' on every row. DISTINCT removes duplicates that the
                // right-table join could add.
                strSql = "select distinct " + Psonnum + "  ASonnum ,parid," + pusercode + " Ausercode," + TypeID_ + " AtypeId," + pfullname + " AfullName, SZT='2'  from ATYPE A left join Belrator_ARight T on T.RightID=" + TypeID_ + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parId + Branch_sql;
            }
            else
            {
                string sql = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {

                    // With state "2" and typeId '00000', only level 1 accounts are returned. GROUP
                    // BY over every selected column serves as DISTINCT here.
                    if (typeId == "00000")  //父节点
                    {
                        strSql = "select " + Psonnum + " ASonnum,parid," + pusercode + "  Ausercode," + TypeID_ + " AtypeId," + pfullname + "  AfullName,SZT='2' from ATYPE A where A.deleted!='1' AND A.leveal='1' " + parId + Branch_sql + "  group by typeid ,parid,usercode,FullName,sonnum";
                    }
                    else //父级下的子节点
                    {
                        strSql = "select " + Psonnum + "  ASonnum,parid," + pusercode + "  Ausercode," + TypeID_ + " AtypeId," + pfullname + " AfullName,SZT='2' from ATYPE A where A.deleted!='1' " + parId + Branch_sql + " group by typeid ,parid,usercode,FullName,sonnum";
                    }
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = "select " + Psonnum + "  ASonnum,parid," + pusercode + "  Ausercode," + TypeID_ + " AtypeId," + pfullname + "  AfullName ,SZT='' from ATYPE A where A.deleted!='1'" + parId + Branch_sql + " group by typeid ,parid,usercode,FullName,sonnum";
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    // Per-account RState for this user. Accounts without a right row get a null
                    // SZT.
                    strSql = "select distinct " + Psonnum + "  ASonnum,parid," + pusercode + "  Ausercode," + TypeID_ + " AtypeId," + pfullname + "  AfullName,T.RState SZT  from ATYPE A left join Belrator_ARight T on T.RightID=" + TypeID_ + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parId + Branch_sql;
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }

        /// <summary>
        /// 修改银行账户权限WLTtabBase04
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="AtypeId"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        public override int UpdateRALMEVELBankRights(string EditionName, string AtypeId, string PZT, string UserId, string DBName)
        {
            // Same procedure call, with RightMode 'A' for the account id.
            string rightMode = "A";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", AtypeId);
            para[3] = new SqlParameter("@RState", PZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 职员权限 WLTtabBase07
        /// </summary> 
        public override DataTable GetRALMEVELStaffMemberRights(string ParId, string UserId, string DBName)
        {
            string strSql = ""; //结果

            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = " ";
            string pusercode = "";

            string partId = string.Empty;
            // With ParId, lists that parent's children. Without it, lists level '0' employees that
            // have children: the else branch adds soncount!=0 and the next test adds LEVEAL='0',
            // so both apply together.
            if (!string.IsNullOrEmpty(ParId))
            {
                partId = "  AND PARID='" + ParId + "'";
            }
            else
            {
                partId = "  AND  soncount!=0 ";
            }
            if (string.IsNullOrEmpty(ParId))
            {
                partId += "  AND   LEVEAL='0' ";
            }
            TypeID_ = "P.typeid  ";
            Psonnum = "P.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                // UserId '00000' gets PZT '2' on every row. Every branch returns parid and Ptypeid
                // columns, ordered by usercode.
                strSql = "select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname, PZT='2',p.parid  ,p.typeid as Ptypeid" +
                    " from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + TypeID_ + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + partId + " order by " + pusercode;
            }
            else
            {
                string sql = "Select RState From Belrator_ERight where etypeid='" + UserId + "' and RightId='00000'";
                // The user's RightId '00000' row in Belrator_ERight selects the all-'2', all-empty
                // or per-node state query, as in the other right lists.
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {
                    strSql = "select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname,PZT='2',p.parid  ,p.typeid as Ptypeid from EMPLOYEE P where p.deleted!='1' " + partId + " order by " + pusercode;
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = "select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname,PZT='',p.parid  ,p.typeid as Ptypeid from EMPLOYEE P where p.deleted!='1' " + partId + " order by " + pusercode;
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    strSql = "select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname,T.RState PZT,p.parid  ,p.typeid as Ptypeid from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + TypeID_ + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + partId + " order by " + pusercode;
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }


        public override int UpdateRALMEVELStaffMemberRights(string EditionName, string AtypeId, string PZT, string UserId, string DBName)
        {
            // Same procedure call, with RightMode 'E' for the employee id.
            string rightMode = "E";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", AtypeId);
            para[3] = new SqlParameter("@RState", PZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 公司权限 WLTtabBase06 
        /// </summary> 
        public override DataTable GetRALMEVELBranchList(string sqlWhere, string order, string ParId, string UserId, string DBName)
        {
            // Branch version keyed on BranchID, with Belrator_SRight. An empty ParId adds no level
            // filter, so every non-deleted branch is listed.
            string strSql = ""; //结果

            string parId = ""; //上层Id
            string TypeID_ = "";
            string Psonnum = "";
            string pfullname = "";
            string pusercode = "";
            if (ParId != "")
            {
                parId = " and p.ParId='" + ParId + "'";
            }

            TypeID_ = "P.BranchID  ";
            Psonnum = "P.sonnum ";
            pfullname = "fullname ";
            pusercode = "usercode";
            if (UserId == "00000") //UserId = "00000"  以前没有记录的获取，打开商品全选
            {
                // This '00000' branch returns no parid or Ptypeid columns. The per-node join
                // branch below returns typeid and parid and has no ORDER BY, so column sets differ
                // between branches.
                strSql = @" select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname, PZT='2' from Branch P left join Belrator_SRight T on T.RightID=" + TypeID_ + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parId + " order by " + pusercode;
            }
            else
            {
                string sql = "Select RState From Belrator_SRight where etypeid='" + UserId + "' and RightId='00000'";
                string data = SQLDBManger.getDbHelper(DBName).sqltoname(sql, 0);
                if (data == "2")
                {
                    strSql = @"select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname,PZT='2',P.parid,P.BranchID Ptypeid from Branch P where p.deleted!='1' " + parId + " order by " + pusercode;
                }
                else if (data == "0")   //如果UserId=00000  不选中任何的商品
                {
                    strSql = @"select " + Psonnum + " Psonnum," + pusercode + " Pusercode," + TypeID_ + " PCode," + pfullname + " Pfullname,PZT='',P.parid,P.BranchID Ptypeid from Branch P where p.deleted!='1' " + parId + " order by " + pusercode;
                }
                else         //否则，也就是说有权限的时候，执行此语句
                {
                    strSql = string.Format("select  P.BranchID typeid , parid, {0} Ptypeid, {1} Psonnum,{5} Pusercode,{0} PCode,{4} Pfullname,T.RState PZT from Branch P left join Belrator_SRight T on T.RightID={0} and  t.etypeid='{2}' where p.deleted!='1' {3}", TypeID_, Psonnum, UserId, parId, pfullname, pusercode);
                }
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
        }

        /// <summary>
        /// 修改公司权限WLTtabBase06
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="PCode"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        public override int UpdateRALMEVELBranchRights(string EditionName, string PCode, string PZT, string UserId, string DBName)
        {
            // Same procedure call, with RightMode 'S' for the branch id.
            string rightMode = "S";
            IDataParameter[] para = new IDataParameter[5];
            para[0] = new SqlParameter("@RightMode", rightMode);
            para[1] = new SqlParameter("@ETypeID", UserId);
            para[2] = new SqlParameter("@szTypeID", PCode);
            para[3] = new SqlParameter("@RState", PZT);
            para[4] = new SqlParameter("@EditionName", EditionName);
            bool isRun = SQLDBManger.getDbHelper(DBName).IsRunProcedure("PR_Belrator_SetBaseRight", para);
            if (isRun == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 复制用户权限
        /// </summary>
        public override DataTable GetRALMEVELCopyRightsList(string where, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Lists non-deleted accounts except SysType '8', with the employee name reached
            // through LoginUser. where is appended as raw SQL before ORDER BY, so it must start
            // with AND or be empty.
            strSql.Append(@"Select  A.LoginCode,A.Num,A.SysType,A.LoginID,A.LoginName,b.etypeid TypeID_,C.FullName,A.IsStop,A.WeiXinIsStop,a.loginset,A.PassWord,A.Comment From Belrator_User A 
 left join  LoginUser B on  A.TypeID_=B.ETypeID left join Employee C on  C.TypeID=B.ETypeID where SysType<>'8' and a.deleted!='1' " + where + " order by A.Num");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        /// <param name="loginID"></param>
        /// <param name="fromID"></param>
        public override int DeleteRALMEVELRights(string loginID, string fromID, string DBName)
        {
            // Replaces loginID's bill rights in Belrator_UserLimitMain with a copy of fromID's
            // rows, inside one transaction. When loginID has a branch tag, only LimitIDs flagged 1
            // in that tag's column of Belrator_UserLimitModel are copied; 'NotType' copies every
            // row. Trace: a login tagged JoinShopTag receives only limits where JoinShopTag=1.
            string usertype = GetUserGrapBranchType(loginID, DBName);
            List<string> sql = new List<string>();
            sql.Add("DELETE FROM Belrator_UserLimitMain WHERE LoginID=@LoginID;");
            sql.Add(@"INSERT INTO dbo.Belrator_UserLimitMain
                            ( LoginID,LimitID, LimitName, BillTag, Main, BillEdit, BillAccount,
                              BillRedAccount, BillQuery, BillCall, BillShare, BillAudit, BillCheck,
                              BillPickCheck, XiWaMaxTime, Comment )
                    SELECT  @LoginID,LimitID, LimitName, BillTag, Main, BillEdit, BillAccount,
                              BillRedAccount, BillQuery, BillCall, BillShare, BillAudit, BillCheck,
                              BillPickCheck, XiWaMaxTime, Comment FROM Belrator_UserLimitMain 
                    WHERE LoginID=@FromID" + (usertype == "NotType" ? "" : " AND LimitID IN (SELECT LimitID FROM Belrator_UserLimitModel WHERE " + usertype + "=1)"));
            List<string> arrSql = sql;
            // Both statements share the @LoginID and @FromID parameters. If loginID equals fromID,
            // the delete runs first and the copy then finds no rows, so the login ends with none.
            return SQLDBManger.getDbHelper(DBName).ExecuteSqlTran(arrSql, new SqlParameter("@LoginID", loginID), new SqlParameter("@FromID", fromID));
        }

        /// <summary>
        /// 复制基础权限
        /// </summary>
        /// <param name="_LoginID"></param>
        /// <param name="FromID"></param>
        public override int CopyRALMEVELBasicRights(string _LoginID, string FromID, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Copies all six base right tables (s, k, a, b, p, e) from FromID to _LoginID. Each
            // target table is cleared first, then the source's rows are inserted under the new id.
            // The whole text runs as a single ExcueNoQuery batch, not through ExecuteSqlTran.
            strSql.Append(@" delete from belrator_sright where etypeid ='" + _LoginID + "';" +
                "  delete from belrator_kright where etypeid ='" + _LoginID + "';" +
                " delete from belrator_aright where etypeid ='" + _LoginID + "';" +
                "  delete from belrator_bright where etypeid ='" + _LoginID + "';" +
                "  delete from belrator_pright where etypeid ='" + _LoginID + "';" +
                "delete from belrator_eright where etypeid ='" + _LoginID + "';" +
                "insert into belrator_kright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_kright where etypeid='" + FromID + "';" +
                "insert into belrator_aright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_aright where etypeid='" + FromID + "';" +
                "insert into belrator_bright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_bright where etypeid='" + FromID + "';" +
                "insert into belrator_pright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_pright where etypeid='" + FromID + "';" +
                "insert into belrator_sright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_sright where etypeid='" + FromID + "';" +
                "insert into belrator_eright (etypeid,rightid,rstate) select '" + _LoginID + "',rightid,rstate from belrator_eright where etypeid='" + FromID + "';");

            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        public override int UpdateRALMEVELPriceRights(string _LoginID, string FromID, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Copies the price limit set from FromID to _LoginID: a delete followed by an
            // insert-select, in one batch.
            strSql.Append(@" delete from Belrator_UserPriceLimit where loginid='" + _LoginID + "';" +
            " insert into Belrator_UserPriceLimit (loginid,pricetype,fullname) select '" + _LoginID + "',pricetype,fullname from Belrator_UserPriceLimit where loginid='" + FromID + "';");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        /// <summary>
        /// 获取数据权限列表
        /// </summary>
        /// <param name="LimitId"></param>
        /// <returns></returns>
        public override DataTable GetLimitGroupSet(int pagesize, int page, string LimitId, ref int count, string DBName)
        {
            // The count and the page share the filter of LimitValue 1 for this LimitId. The (int)
            // cast needs COUNT's Int32 result.
            string sqlCommand = string.Format(@"select count(Num) from Belrator_LimitGroupSet
                                        where limitvalue=1 and LimitId='{0}'", LimitId);
            count = (int)SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand);


            //查询列表
            StringBuilder strSql = new StringBuilder();
            // page is the number of entries skipped by Num and pagesize is how many follow. The
            // LEFT JOIN to Belrator_LimitGroup adds no selected columns.
            strSql.Append(string.Format(@"select TOP {1} s.LimitName,s.LimitId,s.Sort,s.LimitType
	                                        from Belrator_LimitGroupSet  s 
	                                        left join Belrator_LimitGroup g on s.LimitId=g.Id 
                                         where s.LimitValue='1' and s.LimitId='{0}' AND s.Num NOT iN
		                                    (select TOP {2} s.Num
			                                        from Belrator_LimitGroupSet  s 
			                                        left join Belrator_LimitGroup g on s.LimitId=g.Id 
		                                    where s.LimitValue='1' and s.LimitId='{0}')", LimitId, pagesize, page));
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 保存数据权限
        /// </summary>
        /// <param name="LimitId"></param>
        /// <param name="Sort"></param>
        /// <param name="LimitType"></param>
        /// <returns></returns>
        public override bool UpdateLimitGroupSet(string LimitValue, string LimitId, string Sort, string LimitType, string DBName)
        {
            // Sets LimitValue on the entry identified by LimitId, Sort and LimitType. Returns true
            // only when the helper reports a positive result.
            string sqlCommand = string.Format(@" update Belrator_LimitGroupSet set LimitValue='{0}' where LimitId='{1}' and Sort='{2}'
                                                        and LimitType='{3}'", LimitValue, LimitId, Sort, LimitType);
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sqlCommand) > 0;
        }

        public override bool UpdateLimitGroupSetList(string LimitValue, string LimitId, string LimitType, string DBName)
        {
            // Turns a comma list into a quoted IN list: "a,b,c" becomes "'a','b','c'". An empty
            // LimitType gives "''", which matches only empty types.
            string strTypes = LimitType.Replace(",", "','");
            strTypes = "'" + strTypes + "'";
            string sqlCommand = string.Format(@" update Belrator_LimitGroupSet set LimitValue='{0}' where LimitId='{1}' 
 and LimitType in ({2})", LimitValue, LimitId, strTypes);
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sqlCommand) > 0;
        }

        /// <summary>
        /// 商品分类一览
        /// </summary> 
        public override DataTable GetPtypeGroup(int pagesize, int page, ref int count, string DBName)
        {
            //查询总数
            string sqlCommand = "select count(*) from Belrator_PtypeGroup where Deleted=0";
            // count and the page use the same Deleted filter. page is the number of groups skipped
            // by Num.
            count = (int)SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand);

            //查询列表
            string strSql = string.Format(@"select Top {0} * 
	                                        from Belrator_PtypeGroup 
                                        where  Deleted='0' AND Num NOT in 
	                                        (
	                                        select top {1} Num
		                                        from Belrator_PtypeGroup 
	                                        where  Deleted='0'
	                                        )", pagesize, page);

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];

        }
        /// <summary>
        /// 商品自定义分类明细
        /// </summary>
        /// <param name="PtypeCode"></param>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override DataTable GetPtypeGroupSet(string PtypeCode, int pagesize, int page, ref int count, string DBName)
        {
            //查询总数
            string sqlCommand = string.Format(@"select count(*) from Belrator_PtypeGroupSet a, ptype p WHERE a.typeId=p.typeId AND p.deleted=0 AND  a.Deleted=0  AND a.PtypeId='{0}' ", PtypeCode);
            // Items are joined to ptype, so items of deleted products are hidden from both the
            // count and the page. page is the number of items skipped.
            count = (int)SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand);

            //查询列表
            string strSql = string.Format(@"
                                select Top {0} a.* from Belrator_PtypeGroupSet a, ptype p WHERE a.typeId=p.typeId AND p.deleted=0 AND  a.Deleted=0  AND a.PtypeId='{2}' AND Num NOT IN
                                (
                                select top {1} a.Num from Belrator_PtypeGroupSet a, ptype p WHERE a.typeId=p.typeId AND p.deleted=0 AND  a.Deleted=0  AND a.PtypeId='{2}'
                                )", pagesize, page, PtypeCode);
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        public override bool InsertCheckPtypeCode(string ptypeCode, string ptypeName, string DBName)
        {

            // True when any non-deleted group already uses this code or this name. Either kind of
            // clash is enough.
            string sqlCommand = "select count(*) from Belrator_PtypeGroup where (PtypeCode ='" + ptypeCode + "' or PtypeName ='" + ptypeName + "') and Deleted =0";
            return (int)SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand) > 0;
        }

        public override bool AddPtypeGroup(string ptypeCode, string ptypeName, string comment, string DBName)
        {
            // A positional insert: id from newid(), code, name, Deleted 0, comment, and
            // DateTime.Now formatted by the process's current culture. The table's column order
            // must match this list.
            string strSql = string.Format(@"Insert into  Belrator_PtypeGroup values(newid(),'{0}','{1}','{2}','{3}','{4}') ", ptypeCode, ptypeName, 0, comment, DateTime.Now.ToString());
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) > 0;
        }
        public override bool EditCheckPtypeCode(string ptypeId, string ptypeCode, string ptypeName, string DBName)
        {
            // Same duplicate test as InsertCheckPtypeCode, but the group being edited is excluded
            // by Id, so it may keep its own code and name.
            string sqlCommand = "select count(*) from Belrator_PtypeGroup where (PtypeCode ='" + ptypeCode +
                "' or PtypeName ='" + ptypeName + "') and Deleted =0 and Id!='" + ptypeId + "'";
            return (int)SQLDBManger.getDbHelper(DBName).GetFirstCell(sqlCommand) > 0;
        }
        public override bool EditPtypeGroup(string ptypeId, string ptypeCode, string ptypeName, string comment, string DBName)
        {
            // Updates code, name and comment of the group by Id. Returns true when the helper
            // reports a positive result.
            string strSql = string.Format(@" update Belrator_PtypeGroup set ptypeCode='{0}',ptypeName='{1}',comment='{2}' where Id='{3}'", ptypeCode, ptypeName, comment, ptypeId);
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) > 0;
        }
        public override bool DelPtypeGroup(string ptypeId, string DBName)
        {
            // Soft-deletes the group and every item row of it by setting Deleted=1, in one batch.
            string sqlCommand = "update Belrator_PtypeGroup set Deleted=1 where id='" + ptypeId + "';";
            sqlCommand += "update Belrator_PtypeGroupSet set Deleted=1 where Ptypeid='" + ptypeId + "';";
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sqlCommand) > 0;
        }

        /// <summary>
        /// 商品条码明细
        /// commodityBtypeid  传入的值  格式为00001,1;00002,2;00003,1 .....
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="commodityBtypeid"></param> 
        public override bool AddPtypeGroupSet(string ptypeid, string commodityBtypeid, string DBName)
        {
            // Adds leaf products to a group from commodityBtypeid, written as 'typeid,n;typeid,n'.
            // Two parallel filters are built: commlist selects the matching typeIds, and plist
            // selects the rows to insert.
            string[] ids = commodityBtypeid.Split(';');
            string commlist = @"select typeId from ptype  where";      //商品检索
            // plist opens a parenthesis that the 'not in' suffix closes, so the OR chain stays
            // grouped. The last column, xiwamaxtime, receives DateTime.Now formatted by the
            // current culture.
            string plist = string.Format(@"select '{0}',typeId,parid,FullName,'0',Comment,'{1}' from ptype  where (", ptypeid, DateTime.Now);

            for (int i = 0; i < ids.Length; i++)
            {
                // Trace for "00001,1;00005,2": both filters gain "typeId like '00001%' and
                // soncount ='0' or typeId like '00005%' and soncount='0'". "00000" adds 'soncount
                // =0' with no prefix test. An item without a comma makes Substring throw.
                string typeid = ids[i].Substring(0, ids[i].IndexOf(','));
                if (typeid == "00000")
                {
                    commlist += string.Format((i == 0 ? "" : "  or") + "  soncount ={0}",0);
                    plist += string.Format((i == 0 ? "" : "  or") + "  soncount ={0}",0);
                }
                else if (i == 0)
                {
                    commlist += string.Format("  typeId like '{0}%'  and soncount ='0'", typeid);
                    plist += string.Format("  typeId like '{0}%'  and soncount ='0'", typeid);
                }
                else
                {
                    commlist += string.Format("  or  typeId like '{0}%' and soncount='0'", typeid);
                    plist += string.Format("  or  typeId like '{0}%' and soncount='0'", typeid);
                }
            }
            // Products already active in this group are excluded, so running the call twice does
            // not insert duplicates.
            plist += string.Format(@" )and typeId not in (
                                select typeid from  Belrator_PtypeGroupSet where PtypeId ='{0}' and deleted='0') ", ptypeid);
            //删除之前重复插入的已经软删除的数据
            string delrepeat = string.Format(@"delete Belrator_PtypeGroupSet where typeid In ({0})
                                          and PtypeId='{1}'  and deleted='1'", commlist, ptypeid);
            //批量选中的商品的插入条码
            string addsql = string.Format(@"insert into Belrator_PtypeGroupSet (PtypeId,typeId,parid,fullname,Deleted,Comment,xiwamaxtime){0}", plist);
            SQLDBManger.getDbHelper(DBName).ExcueNoQuery(delrepeat);
            // The cleanup's result is ignored. The return value reflects only the insert, so a
            // call whose products are all already in the group returns false.
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(addsql) > 0;
        }

        /// <summary>
        /// 获取开通的快速设置
        /// </summary>
        /// <param name="DBName"></param>
        public override DataTable GetFastCommodities(string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from Belrator_PtypeGroup where Deleted=0 ");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 清除条码
        /// </summary>
        /// <param name="ptypeId"></param>
        /// <param name="typeid"></param> 
        public override bool DelPtypeGroupSet(string ptypeId, string typeid, string DBName)
        {
            // Soft-deletes one product from a group. AddPtypeGroupSet later hard-deletes such rows
            // before adding the product again.
            string strSql = string.Format(@"update Belrator_PtypeGroupSet set Deleted=1 where PtypeId='" + ptypeId + "' and typeid='" + typeid + "'", ptypeId);
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) > 0;
        }
        /// <summary>
        /// 用户信息
        /// </summary>
        public override int DeleteUserRights(string LoginID, int Num, string DBName)
        {
            // Removes an account and everything keyed to its LoginID in one batch. That covers the
            // user row, bill limits, attendance data, BELRATOR_BTYPELODE rows, the six base right
            // tables, and Belrator_UserRight rows where the id is LoginID or RightID. Only the
            // user row is also restricted by Num; the other deletes apply to LoginID even if Num
            // matched nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from  Belrator_User  where LoginID='" + LoginID + "' and num=" + Num + ";");
            strSql.Append(" delete from  Belrator_UserLimitMain  where LoginID='" + LoginID + "';");
            strSql.Append(" delete from belrator_userkaoqindata where kaoqinloginid='" + LoginID + "';");
            strSql.Append(" DELETE FROM belrator_userkaoqindata WHERE Kaoqinloginid='" + LoginID + "'");
            strSql.Append(" DELETE FROM BELRATOR_BTYPELODE WHERE ETYPEID = '" + LoginID + "';");
            strSql.Append(" delete from belrator_pright where etypeid='" + LoginID + "';");
            strSql.Append(" delete from belrator_aright where etypeid='" + LoginID + "';");
            strSql.Append(" delete from belrator_bright where etypeid='" + LoginID + "';");
            strSql.Append(" delete from belrator_sright where etypeid='" + LoginID + "';");
            strSql.Append(" delete from belrator_kright where etypeid='" + LoginID + "';");
            strSql.Append(" delete from belrator_eright where etypeid='" + LoginID + "';");
            strSql.Append(" DELETE FROM BELRATOR_USERKAOQINDATA WHERE KAOQINLOGINID='" + LoginID + "';");
            strSql.Append(" DELETE from Belrator_UserRight   where LoginID='" + LoginID + "' or RightID='" + LoginID + "' ;");
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }
        /// <summary>
        /// 验证LoginCode 是否有重复
        /// </summary> 
        public override int RepeatLoginID(string loginCode, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts non-deleted accounts with this LoginCode. Any result above 0 means the code
            // is taken.
            strSql.Append("SELECT * FROM Belrator_User where LoginCode='" + loginCode + "' and deleted!='1'");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0].Rows.Count;
        }

        /// <summary>
        /// 在线验证 或者启用已经停止的
        /// </summary>
        /// <param name="loginid"></param>
        /// <param name="OperationType"></param>
        public override int OnlineVerificationAndRevOrStop(string loginsetOrIsStop, string LoginID, string OperationType, string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // "OnlineVerification" flips loginset and "RevOrStop" flips IsStop. The passed current
            // value "1" writes '0', and any other value writes '1'. Any other OperationType leaves
            // the SQL text empty.
            if (!string.IsNullOrEmpty(OperationType) && OperationType == "OnlineVerification")
            {
                if (loginsetOrIsStop == "1")
                {
                    strSql.Append(" update Belrator_User set loginset='0' where LoginID='" + LoginID + "';");
                }
                else
                {
                    strSql.Append(" update Belrator_User set loginset='1' where LoginID='" + LoginID + "';");
                }
            }

            if (!string.IsNullOrEmpty(OperationType) && OperationType == "RevOrStop")
            {
                if (loginsetOrIsStop == "1")
                {
                    strSql.Append(" update Belrator_User set IsStop='0' where LoginID='" + LoginID + "';");
                }
                else
                {
                    strSql.Append(" update Belrator_User set IsStop='1' where LoginID='" + LoginID + "';");
                }
            }
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql.ToString());
        }

        /// <summary>
        /// 新增更新用户信息
        /// </summary>
        /// <param name="OperationType"></param>
        /// <param name="LoginCode"></param>
        /// <param name="LoginID"></param>
        /// <param name="LoginName"></param>
        /// <param name="PassWord"></param>
        /// <param name="employee"></param>
        /// <param name="loginset"></param>
        /// <param name="Comment"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override int NewOrUpdateUser(string OperationType, string LoginCode, string LoginID, string LoginName, string PassWord, string employee, string loginset, string Comment, string DBName,
                          string loginBetweenTime, string retailEffaceDigit, string retailEffaceType)
        {
            // Creates or updates a Belrator_User with bound parameters. employee must be
            // "typeid,fullname": part 0 fills TypeID_ and part 1 fills FullName. A value without a
            // comma throws IndexOutOfRangeException when the parameters are built.
            string sql = string.Empty;

            string[] ls = employee.Split(',');

            if (!string.IsNullOrEmpty(OperationType) && OperationType == "new")
            {
                // A new account gets a fresh 32-hex-digit GUID (format "N") as LoginID. It also
                // gets the same Belrator_UserRight row that PLImportEmploee adds, dated in
                // yyyy-MM-dd HH:mm:ss.
                string loginIDR = System.Guid.NewGuid().ToString("N");
                sql = @" Insert Into Belrator_User(SysType,LoginCode,LoginID,LoginName,TypeID_,FullName,PassWord,loginset,Comment,LoginTimeControl,retailEffaceDigit,retailEffaceType)  
                               values(0,@LoginCode,'" + loginIDR + "',@LoginName,@TypeID_,@FullName,@PassWord,@loginset,@Comment ,@LoginTimeControl,@retailEffaceDigit,@retailEffaceType);";
                sql += string.Format(@"insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) values('00000','" + loginIDR + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ;");
            }
            else if (!string.IsNullOrEmpty(OperationType) && OperationType == "update")
            {
                // An update also sets Deleted='0', so updating a soft-deleted account restores it.
                // When the new employee's branch has a tag, bill limits not flagged for that tag
                // are then removed from the account.
                sql = @"Update Belrator_User Set LoginTimeControl =@LoginTimeControl,Deleted='0',LoginName=@LoginName,TypeID_=@TypeID_,
                                                        FullName=@FullName,PassWord=@PassWord,Comment=@Comment,LoginCode=@LoginCode,retailEffaceDigit=@retailEffaceDigit,retailEffaceType=@retailEffaceType Where loginid=@LoginID ;";
                string UserType = GetUserGrapBranchTypeByGrapID(ls[0], DBName);
                if (UserType != "NotType")
                {
                    sql += string.Format(@"DELETE  Belrator_UserLimitMain
                                                        WHERE LoginID = @LoginID
                                                            AND LimitID NOT IN(SELECT  LimitID  FROM  dbo.Belrator_UserLimitModel  WHERE {0}= 1)", UserType);
                }
            }
            // Any OperationType other than "new" or "update" leaves sql empty, but every parameter
            // is still built.
            return SQLDBManger.getDbHelper(DBName).ExecuteSql(sql, new SqlParameter("@LoginCode", LoginCode), new SqlParameter("@LoginID", LoginID), new SqlParameter("@LoginName", LoginName), new SqlParameter("@TypeID_", ls[0]), new SqlParameter("@FullName", ls[1]),
                new SqlParameter("@PassWord", PassWord), new SqlParameter("@loginset", loginset), new SqlParameter("@Comment", Comment), new SqlParameter("@LoginTimeControl", loginBetweenTime), new SqlParameter("@retailEffaceDigit", retailEffaceDigit), new SqlParameter("@retailEffaceType", retailEffaceType));
        }
        #endregion

        #region 员工资料 
        /// <summary>
        /// 所有员工清单 //主要适用于单据检索中的库存限制 
        /// </summary> 
        public override DataTable GetUserList(string DBName)
        {
            //正确的员工状态
            //	 --先根据权限值取出有权限的员工，然后通过员工表关联，找出员工是否被软删除
            //	--通過第一步確認該職員是否被軟刪除
            StringBuilder strSql = new StringBuilder();
            // Returns employees that have a LoginUser row and are not soft-deleted, as TypeID and
            // FullName.
            strSql.Append("Select etypeid TypeID,C.FullName From LoginUser B,Employee C   where C.TypeID=B.ETypeID and C.deleted=0");

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 用户列表
        /// </summary> 
        public override DataTable GetLoginUserList(string DbName)
        {
            // Returns active accounts (not stopped, not deleted, SysType other than '8') under the
            // column names TypeID_, FullName and an empty Comment.
            string strSql = @"SELECT LoginID TypeID_,LoginName FullName,'' Comment FROM Belrator_user WHERE IsStop='0' AND SysType!='8'  AND Deleted=0";
            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
        }

        #endregion

        #region 弹出框查询
        /// <summary>
        /// 往来单位选择
        /// </summary> 
        public override DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            // Pages btype rows under parid, or under '00000' when parid is empty. With search text
            // and selType "1" or "2", the parent filter is replaced by a code or name match over
            // leaf rows across the whole tree. Any other selType keeps the parent filter.
            string strSql = "";
            string strwhere = "";
            if (string.IsNullOrEmpty(parid))
            {
                strwhere = " and   btype.parid ='00000'";
            }
            else
            {
                strwhere = " and   btype.parid ='" + parid + "'";
            }
            //加入模糊查询的字段
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1")  //通过编号
                {
                    strwhere = " and   btype.usercode like '%" + nameORcode + "%' and  btype.sonnum=0";
                }
                else if (selType == "2")   //通过全称
                {
                    strwhere = " and   btype.fullname like '%" + nameORcode + "%'  and  btype.sonnum=0";
                }
            }

            // page is the number of rows skipped in typeid order. Trace: pagesize 20 and page 40
            // return the 41st to 60th matching rows. The AreaType join supplies the Area name.
            strSql = strSql + string.Format(@"
                                select Top {1} btype.typeid TypeID_,address address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,
                                btype.fullname fullname,AreaType.fullname Area,btype.comment comment  
                                    from btype 
                                    left join AreaType on AreaType.typeid=btype.Area    
                                where 1=1 and btype.deleted='0'  {0} AND btype.typeid NOT In 
                                (
                                    select TOP {2} btype.typeid 
                                        from btype 
                                        left join AreaType on AreaType.typeid=btype.Area 
                                    where 1=1 and btype.deleted='0' {0} order by btype.typeid
                                )", strwhere, pagesize, page);

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 往来单位一览数量
        /// </summary>
        /// <param name="selType"></param>
        /// <param name="nameORcode"></param>
        /// <param name="parid"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName)
        {
            // Count overload with the same filter rules as the paged GetcustomerSelect, so the two
            // agree on the total.
            string strSql = "";
            string strwhere = "";
            if (string.IsNullOrEmpty(parid))
            {
                strwhere = " and  parid ='00000'";
            }
            else
            {
                strwhere = " and  parid ='" + parid + "'";
            }
            //加入模糊查询的字段
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1")  //通过编号
                {
                    strwhere = " and  usercode like '%" + nameORcode + "%' and sonnum='0'";
                }
                else if (selType == "2")   //通过全称
                {
                    strwhere = " and  fullname like '%" + nameORcode + "%' and sonnum='0'";
                }
            }

            strSql = strSql + "select count(*)  from btype   where 1=1 and deleted='0'" + strwhere + " ";
            // Convert.ToInt32 accepts whatever numeric type GetFirstCell returns, unlike the (int)
            // casts used elsewhere.
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }

        /// <summary>
        /// 往来单位选择
        /// </summary> 
        public override DataTable GetBackcustomerSelect(int pagesize, int page, string parid, string DBName)
        {
            // Goes back one level: returns every non-deleted sibling of parid, meaning all rows
            // that share parid's parent, parid included. An empty parid is treated as "00000".
            if (string.IsNullOrEmpty(parid))
            {
                parid = "00000";
            }

            // Both TOP queries use the same sibling set, and page is the number of rows skipped.
            // If parid matches no row, the IN list is empty and nothing is returned.
            string strSql = string.Format(@"
                select top {0} btype.typeid TypeID_,address address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.fullname Area,btype.comment comment  
	                from btype 
	               left join AreaType on AreaType.typeid=btype.Area    
                where    btype.DELETED='0' and btype.parid in (
	                select btype.parid from btype 
	                where btype.typeid='{2}'
	                ) AND btype.typeid NOT iN (
			                select top {1} btype.typeid 
				                from btype 
				                 left join AreaType on AreaType.typeid=btype.Area    
			                where   btype.DELETED='0' and btype.parid in (
				                select btype.parid from btype 
				                where typeid='{2}') 
			    )", pagesize, page, parid);

            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 往来单位一览数量
        /// </summary>
        /// <param name="parid"></param>
        /// <returns></returns>
        public override int GetBackcustomerSelect(string parid, string DBName)
        {
            // Counts the same sibling set without a default for an empty parid and without the
            // deleted filter on the inner lookup.
            string strSql = "select count(*)  from btype  where deleted='0' and parid in (select parid from btype  where typeid='" + parid + "') ";
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }

        /// <summary>
        /// Multiplies (byte + 1) over the 16 bytes of a new GUID in a long, which wraps on overflow
        /// in the default unchecked context. DateTime.Now.Ticks is then subtracted and the result
        /// printed as lowercase hex. Trace: a product of 6 and Ticks of 1 would give "5"; a
        /// negative result prints in two's complement as 16 hex digits.
        /// </summary>
        public override string GenerateId()
        {
            var result = 1L;
            foreach (var b in Guid.NewGuid().ToByteArray())
            {
                result *= b + 1;
            }

            return string.Format("{0:x}", result - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 商品弹出框
        /// </summary> 
        public override DataTable GetPtypeList(string aSel, string aCondition, string parid, string DBName)
        {

            // Lists non-deleted products under parid, or under '00000' when parid is null or
            // empty, ordered by typeid.
            string strSql2 = string.Empty;
            if (!string.IsNullOrEmpty(parid))
            {
                if (parid.Length != 0)
                {
                    strSql2 = " and parid='" + parid + "' ";
                }
            }
            else
            {
                strSql2 = " and parid='00000' ";
            }
            // When aSel and aCondition are both set, aSel "0", "1" or "2" replaces the parent
            // filter with a trimmed match on leaf products by code, name or namepy. Any other aSel
            // keeps the parent filter.
            if (!string.IsNullOrEmpty(aSel) && !string.IsNullOrEmpty(aCondition))
            {
                if (aSel == "0")
                {
                    strSql2 = " and  UserCode like '%" + aCondition.Trim() + "%' and  Sonnum ='0' ";
                }
                else if (aSel == "1")
                {
                    strSql2 = " and FullName like '%" + aCondition.Trim() + "%' and  Sonnum ='0'  ";

                }
                else if (aSel == "2")
                {
                    strSql2 = " and namepy like '%" + aCondition.Trim() + "%'  and  Sonnum ='0' ";

                }
            }
            DataTable dt = new DataTable();
            string strSql = "SELECT  typeId, ParId, Sonnum, Soncount, UserCode, FullName,Standard, Type " +
                " FROM PType  where Deleted='0' " + strSql2 + " order by typeid asc;";
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 仓库选择
        /// </summary> 
        public override DataTable GetStore(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            // Stock picker with the same parent and search rules as the company picker, except
            // that any selType other than "1" searches by name.
            string strSql = "";
            if (string.IsNullOrEmpty(parid))
            {
                strSql = " and  parid ='00000'";
            }
            else
            {
                strSql = " and  parid ='" + parid + "'";
            }
            //加入模糊查询
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1") //按编号查询
                {
                    strSql = string.Format(@"  and UserCode like '%{0}%'  and sonnum='0'", nameORcode);
                }
                else  //按名字查询
                {
                    strSql = string.Format(@"  and FullName like '%{0}%'  and sonnum='0'", nameORcode);
                }

            }

            //查询列表
            string strWhere = string.Format(@"select top {1} typeId typeId,parid,soncount,sonnum sonnum,FullName FullName,UserCode UserCode 
                                                        from Stock 
                                            where deleted='0' {0} and  typeid NOT IN 
                                            (
	                                            select top {2} typeid
		                                            from Stock 
	                                            where deleted='0' {0}  order by typeId 
                                            )order by typeId", strSql, pagesize, page);

            return SQLDBManger.getDbHelper(DBName).Query(strWhere.ToString()).Tables[0];
        }
        /// <summary>
        /// 往来单位一览数量
        /// </summary>
        /// <returns></returns>
        public override int GetStoreCount(string selType, string nameORcode, string parid, string DBName)
        {
            // Counts stock rows with a filter built like GetcustomerSelect's count. "1" searches
            // by code, "2" by name, and other values keep the parent filter.
            string strSql = "";
            string strwhere = "";
            if (string.IsNullOrEmpty(parid))
            {
                strwhere = " and  parid ='00000'";
            }
            else
            {
                strwhere = " and  parid ='" + parid + "'";
            }
            //加入模糊查询的字段
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1")  //通过编号
                {
                    strwhere = " and  usercode like '%" + nameORcode + "%' and sonnum='0'";
                }
                else if (selType == "2")   //通过全称
                {
                    strwhere = " and  fullname like '%" + nameORcode + "%' and sonnum='0'";
                }
            }

            strSql = strSql + "select count(*)  from Stock   where 1=1 and deleted='0'" + strwhere + " ";
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }

        /// <summary>
        /// 仓库选择
        /// </summary> 
        public override DataTable GetStoreBack(int pagesize, int page, string parid, string DBName)
        {
            // Returns the siblings of stock parid, meaning rows sharing its parent. page is the
            // number of rows skipped, and no deleted filter is applied.
            string strWhere = string.Format(@"select top {0} typeId typeId,parid,soncount,sonnum sonnum,FullName FullName,UserCode UserCode 
	                                        from Stock  
                                        where parid in (select parid from Stock  where typeid='{2}') AND typeId NOT IN 
                                                (
                                                    select top {1} typeId
	                                                    from Stock  
                                                    where parid in (select parid from Stock  where typeid='{2}')
                                                )", pagesize, page, parid);
            return SQLDBManger.getDbHelper(DBName).Query(strWhere.ToString()).Tables[0];
        }
        /// <summary>
        /// 往来单位一览数量
        /// </summary>
        /// <param name="parid"></param>
        /// <returns></returns>
        public override int GetStoreCountBack(string parid, string DBName)
        {
            // Counts the same sibling set that GetStoreBack pages through.
            string strSql = "select count(*)  from Stock  where parid in (select parid from Stock  where typeid='" + parid + "') ";
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }

        /// <summary>
        /// 门店选择   Btype 改为 Branch
        /// </summary> 
        public override DataTable GetBranch(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            // Branch picker. A search by code ("1") or otherwise by name replaces the parent
            // filter and limits the list to leaf branches.
            string strSql = "";
            if (string.IsNullOrEmpty(parid))
            {
                strSql = " and  parid ='00000'";
            }
            else
            {
                strSql = " and  parid ='" + parid + "'";
            }
            //加入模糊查询
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1") //按编号查询
                {
                    strSql = string.Format(@"  and UserCode like '%{0}%'  and sonnum='0'", nameORcode);
                }
                else  //按名字查询
                {
                    strSql = string.Format(@"  and FullName like '%{0}%'  and sonnum='0'", nameORcode);
                }

            }

            //查询列表
            string strWhere = string.Format(@"select * from 
                                    (select ROW_NUMBER()over(order by BranchID) NID,BranchID typeId,parid,
                                     soncount,sonnum,FullName,UserCode from Branch
                                     where deleted='0' " + strSql + " ) t where NID between " + (page + 1) + " and " + (page + pagesize) + "order by parid ");
            return SQLDBManger.getDbHelper(DBName).Query(strWhere.ToString()).Tables[0];
        }

        /// <summary>
        /// 往来单位一览数量
        /// </summary> 
        public override int GetBranchCount(string selType, string nameORcode, string parid, string DBName)
        {
            // Counts branches with a filter built the same way as GetcustomerSelect's count, over
            // the Branch table.
            string strSql = "";
            string strwhere = "";
            if (string.IsNullOrEmpty(parid))
            {
                strwhere = " and  parid ='00000'";
            }
            else
            {
                strwhere = " and  parid ='" + parid + "'";
            }
            //加入模糊查询的字段
            if (!string.IsNullOrEmpty(nameORcode))
            {
                if (selType == "1")  //通过编号
                {
                    strwhere = " and  usercode like '%" + nameORcode + "%' and sonnum='0'";
                }
                else if (selType == "2")   //通过全称
                {
                    strwhere = " and  fullname like '%" + nameORcode + "%' and sonnum='0'";
                }
            }

            strSql = strSql + "select count(*)  from Branch   where 1=1 and deleted='0'" + strwhere + " ";
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }


        /// <summary>
        /// 门店选择    Btype 改为 Branch
        /// </summary> 
        public override DataTable GetBranchBack(int pagesize, int page, string parid, string DBName)
        {
            // Returns the siblings of branch parid, numbered by BranchID and cut to the same NID
            // window as GetBranch.
            string strWhere = "select * from ( select ROW_NUMBER()over(order by BranchID) NID,BranchID typeId,parid,soncount,sonnum,FullName,UserCode from Branch " +
                " where parid in (select parid from Branch  where BranchID='" + parid + "') ) t where  t.NID between  " + (page + 1) + " and " + (page + pagesize) + " order by parid";
            return SQLDBManger.getDbHelper(DBName).Query(strWhere.ToString()).Tables[0];
        }
        /// <summary>
        /// 往来单位一览数量   Btype 改为 Branch
        /// </summary>
        /// <param name="parid"></param>
        /// <returns></returns>
        public override int GetBranchCountBack(string parid, string DBName)
        {
            // Counts the siblings that GetBranchBack numbers.
            string strSql = "select count(*)  from Branch  where parid in (select parid from Branch  where BranchID='" + parid + "') ";
            return Convert.ToInt32(SQLDBManger.getDbHelper(DBName).GetFirstCell(strSql));
        }

        /// <summary>
        /// 职员弹出框中检索
        /// </summary> 
        public override DataTable GetEmployeeList(string aSel, string aCondition, string parid, string DBName)
        {
            // Lists employees under parid, or under '00000' when parid is null or empty.
            string strSql2 = string.Empty;
            if (!string.IsNullOrEmpty(parid))
            {
                if (parid.Length != 0)
                {
                    strSql2 = " and parid='" + parid + "' ";
                }
            }
            else
            {
                strSql2 = " and parid='00000' ";
            }
            // aSel "0" or "1" replaces the parent filter with a code or name match, without a leaf
            // or deleted filter. A null aCondition passes the != "" test and concatenates as
            // empty, which gives like '%%'.
            if (aSel == "0" && aCondition != "")
            {
                strSql2 = " and  usercode like '%" + aCondition + "%' ";
            }
            else if (aSel == "1" && aCondition != "")
            {
                strSql2 = " and  fullname like '%" + aCondition + "%' ";
            }
            string strSql = " select typeId, ParId, Sonnum, Soncount, UserCode, FullName , comment from employee where 1=1  " + strSql2;
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 单据原创人弹出窗口检索
        /// </summary> 
        public override DataTable GetOriginatorSList(string aSel, string aCondition, string DBName)
        {
            // Returns employees that have a LoginUser row and are not deleted, filtered by code
            // for aSel "0" or by name for "1". Any other aSel returns them all.
            string sqlwhere = string.Empty;
            if (aSel == "0")
            {
                sqlwhere = sqlwhere + " AND  USERCODE LIKE '%" + aCondition + "%' ";
            }
            else if (aSel == "1")
            {
                sqlwhere = sqlwhere + " AND  FULLNAME LIKE '%" + aCondition + "%' ";
            }

            string strSql = " SELECT ETYPEID TYPEID,C.FULLNAME,COMMENT,C.USERCODE FROM LOGINUSER B,EMPLOYEE C   WHERE C.TYPEID=B.ETYPEID AND C.DELETED=0   " + sqlwhere;
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 用户一览
        /// </summary> 
        public override DataTable GetUserListMore(string aSel, string aCondition, string strWhere, string DBName)
        {



            // Returns active accounts with a non-empty LoginID, searchable by LoginID ("0") or
            // LoginName ("1"). strWhere is raw SQL appended after the search and must begin with
            // AND.
            string strSql2 = string.Empty;

            if (aSel == "0")
            {
                strSql2 = strSql2 + " and  LoginID like '%" + aCondition + "%' ";
            }
            else if (aSel == "1")
            {
                strSql2 = strSql2 + " and  LoginName like '%" + aCondition + "%' ";
            }
            string strSql = "  select '0' sonnum,LoginID,LoginID usercode,LoginName fullname,TypeID_,FullName,TypeID_,FullName,IsStop,Deleted from Belrator_User where IsStop='0' and Deleted='0'   and LoginID!=''   " + strSql2;
            if (strWhere != "")
            {
                strSql = strSql + strWhere;
            }
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取登录账号的数据
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetUserDataTable(string DBName)
        {
            // Returns every non-deleted account that has a LoginID, including stopped ones.
            string strSql = "select LoginID,LoginName  from Belrator_User where LoginID<>'' and deleted=0";
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 考勤记录 B版
        /// </summary> 
        public override DataTable GetAttendanceStatLat(string employeeid, string starttime, string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Residence is the stay in minutes: signtime and SignOutTime are cast from text to
            // datetime and passed to datediff. Each record is joined to Stock by StoreID for the
            // store name.
            strSql.Append(@"select  datediff(MINUTE,CAST(signtime as DateTime),CAST(SignOutTime as DateTime)) as 'Residence',
                                        fullname BtypeName,a.LoginID EmployeeID,a.signtime Time,a.signouttime EndTime,
                                        a.longitude,a.latitude,a.Address,a.Accuracy,a.Comment 
                                        FROM Belrator_UserSignData a 
                                        left join Stock b on b.typeid=a.StoreID  ");
            // Rows whose latitude text contains "E-" are left out.
            strSql.Append(" where 1=1 and a.latitude not like '%E-%'");
            if (employeeid.Length != 0)
            {
                strSql.Append(" and a.loginid='" + employeeid + "' ");
            }
            // starttime longer than 10 characters must equal signtime exactly. Shorter text is
            // compared with signtime's first 10 characters, so a 10-character day matches every
            // sign-in of that day. employeeid and starttime must not be null, because .Length is
            // read.
            if (starttime.Length != 0)
            {
                if (starttime.Length > 10)
                {
                    strSql.Append(" and a.signtime='" + starttime + "' ");
                }
                else
                {
                    strSql.Append(" and substring(a.signtime,1,10)='" + starttime + "'");
                }
            }
            strSql.Append(" order by a.loginid,a.signTime desc   ");
            return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];

        }

        /// <summary>
        /// Returns the ImgIn paths of upload lists that match the optional date range, company,
        /// employee and image type filters.
        /// </summary>
        public override DataTable GetPhotoQueryUrl(string bdate, string edate, string etypeid, string btypeid, string imagetype, string deletedFlag, string DBName)
        {
            string strsql = "";
            if (!string.IsNullOrEmpty(bdate))
            {
                // SUBSTRING(billdate,0,11) returns the first 10 characters: SQL Server counts from
                // 1, and a start of 0 shortens the length by one. Dates are therefore compared as
                // 10-character text.
                strsql = string.Format(" and substring(u.billdate,0,11) >='{0}'", bdate);
            }
            if (!string.IsNullOrEmpty(edate))
            {
                strsql = strsql + string.Format(" and substring(u.billdate,0,11) <= '{0}'", edate);
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                strsql = strsql + string.Format(" and u.Btypeid='{0}' ", btypeid);
            }
            if (!string.IsNullOrEmpty(etypeid))
            {
                strsql = strsql + string.Format(" and U.ETypeID ='{0}' ", etypeid);
            }
            if (!string.IsNullOrEmpty(imagetype))
            {
                strsql = strsql + string.Format(" and l.ImageTypeID='{0}' ", imagetype);
            }
            string deleted = string.Empty;
            // deletedFlag "a" selects only deleted list rows. Any other value, including null,
            // selects non-deleted ones.
            if (deletedFlag == "a")
            {
                deleted = " and  l.deleted='1' ";
            }
            else
            {
                deleted = " and l.deleted!='1' ";
            }

            string wheresql = string.Format(@"SELECT l.ImgIn FROM Belrator_UpLoadImage u 
                      LEFT JOIN Belrator_UpLoadImage_list l  on l.BillId=u.BillId  
                      left join belrator_user e on e.loginid =u.etypeid and e.deleted!='1' and u.deleted!='1'  
                      and e.isstop!='1' where 1=1  {0} {1} and u.deleted!='1' ", strsql, deleted);
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(wheresql).Tables[0];
            return dt;
        }
        /// 照片查询
        public override DataTable GetPhotoQueryList(string bdate, string edate, string etypeid, string btypeid, string imagetype, string deletedFlag, int pagesize, int page, ref int count, string DBName)
        {
            // Pages photo bills. count is the number of rows of a grouped query. The full detail
            // result is then copied into a table of its own, read with TOP/NOT IN, and dropped.
            string strsql = "";
            if (!string.IsNullOrEmpty(bdate))
            {
                strsql = string.Format(" and substring(u.billdate,0,11) >='{0}'", bdate);
            }
            if (!string.IsNullOrEmpty(edate))
            {
                strsql = strsql + string.Format(" and substring(u.billdate,0,11) <= '{0}'", edate);
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                // Unlike GetPhotoQueryUrl, btypeid is matched against StoreID here and etypeid
                // against LOGINID.
                strsql = strsql + string.Format(" and u.StoreID='{0}' ", btypeid);
            }
            if (!string.IsNullOrEmpty(etypeid))
            {
                strsql = strsql + string.Format(" and LOGINID ='{0}' ", etypeid);
            }
            if (!string.IsNullOrEmpty(imagetype))
            {
                strsql = strsql + string.Format(" and l.ImageTypeID='{0}' ", imagetype);
            }
            string deleted = string.Empty;
            if (deletedFlag == "a")
            {
                deleted = " and l.deleted='1' ";
            }
            else
            {
                deleted = " and l.deleted!='1' ";
            }
            // List rows are grouped per BillId, image type and deleted flag. count is the number
            // of grouped rows, so a bill with two image types counts twice.
            string wheresql = "  select  u.BillId from Belrator_UpLoadImage u " +
                                "left join (   select BillId,count(*) num,ImageTypeID,deleted from Belrator_UpLoadImage_list l where 1=1 " + deleted + " group by BillId,ImageTypeID,deleted)" +
                                @"l on l.BillId=u.BillId left join Branch on Branch.BranchID=u.StoreID left join Belrator_ImageType on Belrator_ImageType.TypelId=l.ImageTypeID  left join belrator_user e on e.loginid =u.etypeid and e.deleted!='1' and u.deleted!='1' and e.isstop!='1'  where 1=1 " + strsql +
                                " and u.deleted!='1'    " + deleted;
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(wheresql).Tables[0];
            count = dt.Rows.Count;

            // id is newid() per row, which gives the paging NOT IN a unique key. The Branch join
            // supplies CusName and the user join supplies FullName.
            string sqlmain = @" select newid() id, u.BillId,u.GPS,l.ImageTypeID,U.Address,Belrator_ImageType.Typename, " +
                              @"u.Btypeid,u.billdate BillDate,u.DeviceID,u.Etypeid ,l.COMMENT, Branch.fullname CusName,e.LoginName FullName,l.Num " +
                              "from Belrator_UpLoadImage u " +
                               " left join (  select BillId,count(*) num,ImageTypeID,Comment,deleted from Belrator_UpLoadImage_list l where 1=1 " + deleted + @" 
                               group by BillId,ImageTypeID,Comment,deleted)
                               l on l.BillId=u.BillId  left join Branch on Branch.BranchID=u.StoreID left join Belrator_ImageType on Belrator_ImageType.TypelId=l.ImageTypeID 
                               left join belrator_user e on e.loginid =u.etypeid and e.deleted!='1' and u.deleted!='1'  and e.isstop!='1' where 1=1 "
                              + strsql + @" and u.deleted!='1'   " + deleted + "  ";

            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // A GUID suffix gives each call its own table name, so concurrent queries do not mix
            // rows. The existence check and drop only matter if that name is already taken.
            string tempTable = "Belrator_UpLoadImages_Temp" + Guid.NewGuid().ToString("N");//每次查询用自己的临时表
            string wheresqlsum = "Select Count(*) From sysobjects where name='" + tempTable + "'";

            if (SQLDBManger.getDbHelper(DBName).sqltoname(wheresqlsum, 0) == "1")
            {
                strSql = new StringBuilder();
                strSql.Append(" drop table " + tempTable + ";");
                SQLDBManger.getDbHelper(DBName).ExecuteSql(strSql.ToString());
            }
            strSql = new StringBuilder();
            // Every column is nvarchar(150), so all values, including dates and counts, are stored
            // and returned as text.
            strSql.Append(" CREATE TABLE " + tempTable + "( ");
            strSql.Append(" [id] [nvarchar](150),");
            strSql.Append(" [BillId] [nvarchar](150),");
            strSql.Append(" [GPS] [nvarchar](150),");
            strSql.Append(" [ImageTypeID] [nvarchar](150),");
            strSql.Append(" [address] [nvarchar](150),");
            strSql.Append(" [Typename] [nvarchar](150),");
            strSql.Append(" [Btypeid] [nvarchar](150),");
            strSql.Append(" [billdate] [nvarchar](150),");
            strSql.Append(" [DeviceID] [nvarchar](150),");
            strSql.Append(" [etypeid] [nvarchar](150),");
            strSql.Append(" [COMMENT] [nvarchar](150),");
            strSql.Append(" [cusname] [nvarchar](150),");
            strSql.Append(" [fullname] [nvarchar](150),");
            strSql.Append(" [num] [nvarchar](150));");
            SQLDBManger.getDbHelper(DBName).ExecuteSql(strSql.ToString());

            string Updatesql = @"insert into " + tempTable + @"(id,BillId,GPS,ImageTypeID,address,Typename,Btypeid,billdate,DeviceID
                           ,etypeid,COMMENT,cusname,fullname,num)  " + sqlmain;
            // The insert-select runs through Query; only its side effect of filling the table is
            // used.
            SQLDBManger.getDbHelper(DBName).Query(Updatesql);


            // page is the number of rows skipped and pagesize is how many follow, both taken from
            // this call's table.
            string strwheresql = @" select top " + pagesize + " id,BillId,GPS,ImageTypeID,Address,Typename,Btypeid,BillDate,DeviceID,etypeid,Comment,CusName,FullName,Num from " + tempTable + " where id " +
                                    " not in(  select top " + page + " id from " + tempTable + "  );";


            DataTable data = SQLDBManger.getDbHelper(DBName).Query(strwheresql).Tables[0];

            SQLDBManger.getDbHelper(DBName).ExecuteSql(" drop table " + tempTable + ";");

            return data;

        }
        /// <summary>
        /// 照片类型
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable ImageType(string DBName)
        {
            //查询列表
            string strSql = string.Format(@"select Num,TypelId,Typename,Typeusercode,COMMENT,deleted,isstop,obgate1,obgate2 from Belrator_ImageType order by isstop,num");
            // Returns every image type, including stopped and deleted ones, ordered by isstop and
            // then Num.
            DataTable data = SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
            return data;
        }
        /// 照片类型管理修改类型
        /// <summary>
        /// 照片类型管理修改类型
        /// </summary>
        /// <param name="isstop"></param>
        /// <param name="typeusercode"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override bool UpdateImgType(string isstop, string typeusercode, string DBName)
        {

            // Sets isstop on the type whose Typeusercode matches. Returns false when the helper
            // reports 0 or less.
            string strSql = string.Format(@"update Belrator_ImageType set isstop='{0}' where typeusercode='{1}'", isstop, typeusercode);
            if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) <= 0)
            {
                return false;
            }
            return true;
        }
        /// 照片类型管理添加类型
        /// <summary>
        /// 照片类型管理添加类型
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override bool AddImgType(string typename, string DBName)
        {
            var guid = Guid.NewGuid().ToString("N");
            // The new TypelId comes from a subquery: MAX(TypelId)+1 over SysType '0' types,
            // left-padded to five characters. Trace: a maximum of "00012" gives 13 and then
            // "00013". With no SysType '0' rows, MAX is null and so is the new id. Typeusercode is
            // ChineseList.GetChars(typename).
            string strSql = string.Format(@"insert into Belrator_ImageType(TypelId,Typeusercode,Typename,COMMENT,deleted,isstop,obgate1,obgate2) values(({0}),'{1}','{2}','',0,0,'','')",
                "SELECT RIGHT('00000'+CAST(MAX(TypelId)+1 AS VARCHAR(10)),5) FROM dbo.Belrator_ImageType WHERE SysType='0'", ChineseList.GetChars(typename), typename);
            if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) <= 0)
            {
                return false;
            }
            return true;
        }
        /// 照片类型管理有没有添加类型
        /// <summary>
        /// 照片类型管理有没有添加类型
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override bool IsImgType(string typename, string DBName)
        {
            // COUNT(*) always returns one row, so Rows[0][0] exists. True when a non-deleted type
            // already has exactly this name.
            string strSql = string.Format(@"select  COUNT(*) typelid  from Belrator_ImageType where Typename='{0}' and deleted=0 ", typename);
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(strSql).Tables[0];
            if (Convert.ToInt32(dt.Rows[0][0]) <= 0)
            {
                return false;
            }
            return true;
        }

        /// 照片类型管理修改类型名称
        /// <summary>
        /// 照片类型管理修改类型名称
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="num"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override bool UpdataTypeName(string typename, string num, string DBName)
        {
            // A rename is refused when any non-deleted type already has the new name, including
            // the type's own current name. Otherwise the type is renamed by Num.
            if (IsImgType(typename, DBName))
            {
                return false;
            }
            string strSql = string.Format(@"update Belrator_ImageType set Typename='{0}' where Num='{1}'", typename, num);
            if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strSql) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据虚拟机器名称查询注册次数
        /// </summary>
        /// <returns></returns>
        public override DataTable GetRegisteList(string VirualName, string DbName)
        {
            // Reads one Belrator_Data row for the Virtual name, or for empty or null Virtual when
            // none is given. It always uses the RalmevelSystemData database, whatever DbName
            // holds.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " Virtual='" + VirualName + "' ";
            }
            else
            {
                VirualName = " (Virtual is null or Virtual='') ";
            }
            string selectsql = @"select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,Type,IsStop from Belrator_Data where " + VirualName + ";";
            DataTable registercount1 = SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0];
            return registercount1;
        }

        /// <summary>
        /// 根据虚拟机器名称查询是否注册
        /// </summary>
        /// <returns></returns>
        public override string GetIfRegister(string DbName)
        {
            // Returns "" when RalmevelSystemData has no Belrator_Data table or no row with empty
            // Virtual. Returns '试用期' when the first such row's RegisterEndTime is blank, and '已注册'
            // otherwise.
            string register = "";
            string select = "Select Count(*) From sysobjects where name='Belrator_Data'";
            // The table check passes only when the count text is exactly "1".
            if (SQLDBManger.getDbHelper("RalmevelSystemData").sqltoname(select, 0) == "1")
            {
                string selectsql = "select RegisterEndTime from Belrator_Data where (Virtual is null or Virtual='');  ";
                DataTable registercount1 = SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0];
                if (registercount1.Rows.Count > 0)
                {
                    if (registercount1.Rows[0][0].ToString().Trim() == "")
                    {
                        register = "试用期";
                    }
                    else
                    {
                        register = "已注册";
                    }
                }
            }
            return register;
        }
        /// <summary>
        /// 根据虚拟机器名称查询是否提交
        /// </summary>
        /// <returns></returns>
        public override string GetTijiao(string DbName)
        {
            string register = "";
            // Reads IsStop of the latest Belrator_ImieInfo row (highest Num) with empty Virtual
            // and returns "1" or "0". No row or any other value gives "". The query is run again
            // for each comparison below.
            string selectsql = " select top 1 IsStop from Belrator_ImieInfo where (Virtual is null or Virtual='')  ORDER by Num DESC ";
            if (SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0].Rows.Count > 0)
            {
                if (SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0].Rows[0][0].ToString() == "1")
                {
                    register = "1";
                }
                else if (SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0].Rows[0][0].ToString() == "0")
                {
                    register = "0";
                }
                else
                {
                    register = "";
                }
            }
            return register;
        }
        /// 根据虚拟机器名称查询是否注册
        /// <summary>
        /// 根据虚拟机器名称查询是否注册
        /// </summary>
        /// <returns></returns>
        public override bool GetRegister(string DbName)
        {
            string sqlstr = "Select Name From sysobjects where name='Belrator_data'";
            // True when RalmevelSystemData has an object named Belrator_data; how letter case is
            // compared depends on the server collation.
            if (SQLDBManger.getDbHelper("RalmevelSystemData").Query(sqlstr).Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// 注册
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="virtualname"></param>
        /// <returns></returns>
        public override DataTable GetAllRegisterInfo(string virtualname, string DbName)
        {
            string CLend = "";
            // A given Virtual name matches exactly; otherwise rows with null or empty Virtual
            // match. The condition is wrapped in parentheses, so its OR does not escape.
            if (!string.IsNullOrEmpty(virtualname))
            {
                CLend = " Virtual='" + virtualname + "'";
            }
            else
            {
                CLend = " Virtual is null or Virtual='' ";
            }
            // Returns the latest registration detail row (highest Num) for that Virtual.
            string selectsql = " select top 1 RegisterUniqueID,PCHardWareInfo, cusercode,company,sheng,shi,person,tel,usercount,payfor,banben,registertype from   Belrator_ImieInfo where (" + CLend + ")   ORDER by Num DESC   ";
            DataTable RegisterSoftware = SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0];
            return RegisterSoftware;
        }
        /// <summary>
        /// 根据注册码查询是否提交
        /// </summary>
        /// <param name="Cusercode"></param>
        /// <param name="Company"></param>
        /// <param name="Sheng"></param>
        /// <param name="Shi"></param>
        /// <param name="Person"></param>
        /// <param name="Tel"></param>
        /// <param name="Usercount"></param>
        /// <param name="Payfor"></param>
        /// <param name="id"></param>
        /// <param name="virtualname"></param>
        /// <returns></returns>
        public override bool UpdateGetRegisterID(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, string virtualname, string DbName)
        {
            // Updates the registration details of the ImieInfo row with RegisterUniqueID id and
            // the given Virtual. Only a negative helper result returns false, so an update that
            // matched no row still returns true.
            string button = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                button = " and Virtual='" + virtualname + "'";
            }
            else
            {
                button = " and (Virtual is null or Virtual='') ";
            }
            string sqlupdate = " update Belrator_ImieInfo set Cusercode='" + Cusercode + "',Company='" + Company + "',Sheng='" + Sheng + "',Shi='" + Shi + "',RegisterType='" + RegisterType + "',Person='" + Person + "', Tel='" + Tel + "',Usercount='" + Usercount + "',Payfor='" + Payfor + "',banben='" + banben + "' where RegisterUniqueID='" + id + "' " + button;
            if (SQLDBManger.getDbHelper("RalmevelSystemData").ExcueNoQuery(sqlupdate) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  首次注册更新Belrator_Data的注册信息
        /// </summary> 
        public override bool SaveRegSoftware(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, string virtualname, string DbName)
        {
            // Same update as UpdateGetRegisterID. The Virtual test is wrapped in parentheses here
            // instead of being appended with AND.
            string Virtuallend = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                Virtuallend = " Virtual='" + virtualname + "' ";
            }
            else
            {
                Virtuallend = " Virtual is null or Virtual=''";
            }
            string sqlupdate = " update Belrator_ImieInfo set Cusercode='" + Cusercode + "',Company='" + Company + "',Sheng='" + Sheng + "',Shi='" + Shi + "',RegisterType='" + RegisterType + "',Person='" + Person + "', Tel='" + Tel + "',Usercount='" + Usercount + "',Payfor='" + Payfor + "',banben='" + banben + "' where RegisterUniqueID='" + id + "' and (" + Virtuallend + ") ";
            if (SQLDBManger.getDbHelper("RalmevelSystemData").ExcueNoQuery(sqlupdate) < 0)
            {
                return false;
            }
            return true;
        }
        /// 根据虚拟机器名称查询IsStop
        /// <summary>
        /// 根据虚拟机器名称查询IsStop
        /// </summary>
        /// <returns></returns>
        public override DataTable GetRegisterIDIstop(string virtualname, string DbName)
        {
            // Returns the RegisterUniqueID of the latest active (IsStop '0') ImieInfo row for the
            // Virtual name, or an empty table when there is none.
            string CLend = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                CLend = " Virtual='" + virtualname + "'";
            }
            else
            {
                CLend = " Virtual is null or Virtual=''";
            }
            string selectsql = " select top 1 RegisterUniqueID from Belrator_ImieInfo WHERE IsStop='0' and (" + CLend + ") ORDER by Num DESC ";
            DataTable RegisterSoftware = SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql.ToString()).Tables[0];
            return RegisterSoftware;
        }
        /// <summary>
        /// 根据虚拟机器名称查询 PC硬件信息使用
        /// </summary>
        /// <param name="virualname"></param>
        /// <returns></returns>
        public override bool UpdateRegisterData(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName)
        {
            // Inserts an active Belrator_ImieInfo row for uniqueid unless an active row already
            // exists for the same Virtual. Returns true when such a row exists, or when the
            // insert's result is not negative.
            string virual = "";
            if (!string.IsNullOrEmpty(virualname))
            {
                virual = " and  Virtual='" + virualname + "'";
            }
            else
            {
                virual = " and  (Virtual is null or Virtual='') ";
            }
            StringBuilder sqlupdate = new StringBuilder();
            bool register = false;
            string sql = " select count(*) num from Belrator_ImieInfo   where RegisterUniqueID='" + uniqueid + "' and IsStop='0' " + virual;
            DataTable regint = SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql).Tables[0];
            if (regint.Rows.Count > 0)
            {
                // COUNT(*) always yields one row, so this branch always runs and the number
                // decides between "already registered" and inserting.
                if (int.Parse(regint.Rows[0][0].ToString()) > 0)
                {
                    register = true;
                }
                else
                {
                    // The virtual column receives virualname as given, so an empty name is stored
                    // as ''. That still matches the empty-or-null test used by the lookups.
                    sqlupdate.Append("  insert into Belrator_ImieInfo(RegisterType,RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,Payfor,banben,IsStop,virtual) values('" + type + "','" + uniqueid + "','" + pcid + "','" + Cusercode + "','" + Company + "','" + Sheng + "','" + Shi + "','" + Person + "','" + Tel + "','" + Usercount + "','" + PayFor + "','" + banben + "','0','" + virualname + "')");
                    register = SQLDBManger.getDbHelper("RalmevelSystemData").ExcueNoQuery(sqlupdate.ToString()) < 0 ? false : true;
                }

            }
            return register;
        }
        /// 根据虚拟机器名称查询 查询过期日期
        /// <summary>
        /// 根据虚拟机器名称查询 查询过期日期
        /// </summary>
        /// <param name="VirualName"></param>
        /// <returns></returns>
        public override DataTable GetUserLife(string VirualName, string DbName)
        {
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " Virtual='" + VirualName + "' ";
            }
            else
            {
                VirualName = " (Virtual is null or Virtual='') ";
            }
            // Returns RegisterEndTime and IsStop of every Belrator_Data row for the Virtual name.
            string selectsql = @"select RegisterEndTime,IsStop from Belrator_Data where  " + VirualName;
            return SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql).Tables[0];
        }
        /// <summary>
        /// 根据虚拟机器名称查询 查询PCHardWareInfo
        /// </summary>
        /// <param name="virualname"></param>
        /// <returns></returns>
        public override DataTable GetDataBy(string virualname, string DbName)
        {
            if (!string.IsNullOrEmpty(virualname))
            {
                virualname = " Virtual='" + virualname + "' ";
            }
            else
            {
                virualname = " (Virtual='' or Virtual is null) ";
            }
            // Returns the PCHardWareInfo of the first Belrator_Data row by Num for that Virtual.
            string selectsql = @"  select top 1 PCHardWareInfo from Belrator_Data where " + virualname + " ORDER by Num;";
            return SQLDBManger.getDbHelper("RalmevelSystemData").Query(selectsql).Tables[0];
        }
        /// 根据虚拟机器名称更新Wltdata
        /// <summary>
        /// 根据虚拟机器名称更新Wltdata
        /// </summary>
        /// <param name="model"></param>
        /// <param name="virualname"></param>
        /// <returns></returns>
        public override bool UpdateWltdata(Model.Belrator_Register model, string virualname, string DbName)
        {
            // Builds "update Belrator_Data set" with one assignment per model field, writing null
            // for fields that are null. The row is matched on pchardwareinfo plus Virtual, and the
            // method returns true when the helper reports more than 0.
            string virual = "";
            if (!string.IsNullOrEmpty(virualname))
            {
                virual = " and Virtual='" + virualname + "' ";
            }
            else
            {
                virual = " and (Virtual='' or Virtual is null) ";
            }
            StringBuilder sqlupdate = new StringBuilder();
            sqlupdate.Append("update Belrator_Data set ");
            // Non-null values are written as their string form inside quotes, so the column types
            // must accept that text.
            if (model.RegisterTime != null)
            {
                sqlupdate.Append("RegisterTime='" + model.RegisterTime + "',");
            }
            else
            {
                sqlupdate.Append("RegisterTime= null ,");
            }
            if (model.RegisterEndTime != null)
            {
                sqlupdate.Append("RegisterEndTime='" + model.RegisterEndTime + "',");
            }
            else
            {
                sqlupdate.Append("RegisterEndTime= null ,");
            }
            if (model.RegisterUsercount != null)
            {
                sqlupdate.Append("RegisterUsercount='" + model.RegisterUsercount + "',");
            }
            else
            {
                sqlupdate.Append("RegisterUsercount= null ,");
            }
            if (model.RegisterHardWareInfo != null)
            {
                sqlupdate.Append("RegisterHardWareInfo='" + model.RegisterHardWareInfo + "',");
            }
            else
            {
                sqlupdate.Append("RegisterHardWareInfo= null ,");
            }
            if (model.Type != null)
            {
                sqlupdate.Append("Type='" + model.Type + "',");
            }
            else
            {
                sqlupdate.Append("Type= null ,");
            }
            if (model.IsStop != null)
            {
                sqlupdate.Append("IsStop='" + model.IsStop + "',");
            }
            else
            {
                sqlupdate.Append("IsStop= null ,");
            }

            // Every branch above appends a trailing comma, so LastIndexOf finds the one after the
            // IsStop assignment. Removing it turns "…IsStop='1'," into "…IsStop='1'" before WHERE
            // is added.
            int num = sqlupdate.ToString().LastIndexOf(",");
            sqlupdate.Remove(num, 1);
            sqlupdate.Append(" where pchardwareinfo='" + model.Pchardware + "'  " + virual);
            if (SQLDBManger.getDbHelper("RalmevelSystemData").ExcueNoQuery(sqlupdate.ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据虚拟机器名称计算用户个数
        /// </summary>
        /// <param name="VirualName"></param>
        /// <returns></returns>
        public override int GetUserRegisterCount(string VirualName, string DbName)
        {
            // Counts registered devices not marked deleted '1' (null counts as active) for the
            // Virtual name. It uses the database named by DbName, not RalmevelSystemData.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " and  Virtual='" + VirualName + "'";
            }
            else
            {
                VirualName = " and (Virtual is null or Virtual='')";
            }
            string sqlupdate = "select count(*) from Belrator_RegisterUser where (deleted!='1' or deleted is null) " + VirualName + " ;";
            return int.Parse(SQLDBManger.getDbHelper(DbName).Query(sqlupdate).Tables[0].Rows[0][0].ToString());
        }
        /// <summary>
        /// 根据虚拟机器名称 根据uniqueid和virtual作为唯一条件删除
        /// </summary>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <returns></returns>
        public override bool DelImieInfo(string pcid, string uniqueid, string VirualName, string DbName)
        {
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " and  Virtual='" + VirualName + "'";
            }
            else
            {
                VirualName = " and (Virtual is null or Virtual='')";
            }
            // Marks the registration stopped with IsStop '1' instead of deleting it. Returns false
            // when no row changed.
            string sqlupdate = " UPDATE    Belrator_ImieInfo SET IsStop='1' where RegisterUniqueID='" + uniqueid + "' " + VirualName + "  ";
            if (SQLDBManger.getDbHelper("RalmevelSystemData").ExcueNoQuery(sqlupdate.ToString()) <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 根据虚拟机器名称 deleted=1
        /// </summary>
        /// <param name="VirualName"></param>
        /// <returns></returns>
        public override bool DelAllRegisterUser(string VirualName, string DbName)
        {
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "   Virtual='" + VirualName + "' ";
            }
            else
            {
                VirualName = "  (Virtual is null or Virtual='') ";
            }
            // Hard-deletes every registered device for the Virtual name. Returns false when none
            // existed.
            string sqlupdate = "delete from Belrator_RegisterUser where " + VirualName + " ;  ";
            if (SQLDBManger.getDbHelper(DbName).ExcueNoQuery(sqlupdate) <= 0)
            {
                return false;
            }
            return true;
        }
        //离职or恢复
        public override bool LeavingorRestong(string Guid, string deleted, string VirualName, string DbName)
        {
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "  Virtual='" + VirualName + "' ";
            }
            else
            {
                VirualName = "  (Virtual is null or Virtual='') ";
            }
            // Sets Deleted on one device by Guid within the Virtual name. GetLoginData labels
            // Deleted 0 as '离职' and every other value as '恢复'.
            string sql = " update Belrator_RegisterUser set Deleted='" + deleted + "' WHERE Guid='" + Guid + "' and (" + VirualName + ") ";
            if (SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0)
            {
                return true;
            }
            return false;
        }


        /// 更新硬件码
        /// <summary>
        /// 更新硬件码
        /// </summary>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <param name="virualname"></param>
        /// <returns></returns>
        public override bool Updatep(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName)
        {
            // Same check-then-insert as UpdateRegisterData, but the insert runs through ExecuteSql
            // and only a positive result counts as success.
            string Virtuallend = "";
            if (!string.IsNullOrEmpty(virualname))
            {
                Virtuallend = " and  Virtual='" + virualname + "'";
            }
            else
            {
                Virtuallend = " and  (Virtual is null or Virtual='') ";
            }
            StringBuilder sqlupdate = new StringBuilder();
            bool register = false;
            string sqlupdate2 = " select count(*) num from Belrator_ImieInfo   where RegisterUniqueID='" + uniqueid + "' and IsStop='0' " + Virtuallend;
            DataTable regint = SQLDBManger.getDbHelper("RalmevelSystemData").Query(sqlupdate2).Tables[0];
            if (regint.Rows.Count > 0)
            {
                if (int.Parse(regint.Rows[0][0].ToString()) > 0)
                {
                    register = true;
                }
                else
                {
                    sqlupdate.Append("  insert into Belrator_ImieInfo(RegisterType,RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,Payfor,banben,IsStop,virtual) values('" + type + "','" + uniqueid + "','" + pcid + "','" + Cusercode + "','" + Company + "','" + Sheng + "','" + Shi + "','" + Person + "','" + Tel + "','" + Usercount + "','" + PayFor + "','" + banben + "','0','" + virualname + "')");
                    register = (SQLDBManger.getDbHelper("RalmevelSystemData").ExecuteSql(sqlupdate.ToString()) > 0 ? true : false);
                }

            }

            return register;
        }
        /// <summary>
        /// 删除假期
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public override int DelHolidayData(string num,string DBName)
        {
            // Hard-deletes one holiday row of belrator_userkaoqindate by num and returns the
            // helper's result.
            string strsql = " delete from  belrator_userkaoqindate where num ='" + num + "' ";
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(strsql);
        }

        /// <summary>
        /// 更新保存公司经纬度（主店铺）
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="lonLat"></param>
        /// <returns></returns>
        public override bool UpdateLatitudeLongitude(string DBName, string lonLat)
        {
            string strsql = " select count(*) from  belrator_userkaoqinset";
            string wheresql = string.Empty;
            // Keeps one company location in belrator_userkaoqinset. If rows exist,
            // Kaoqincompanylat is updated on every row; otherwise one row is inserted with the
            // value and a yyyy-MM-dd HH:mm:ss timestamp. The (int) cast needs COUNT's Int32
            // result.
            if ((int)SQLDBManger.getDbHelper(DBName).GetFirstCell(strsql) > 0)
            {
                wheresql = string.Format("update belrator_userkaoqinset set Kaoqincompanylat='{0}'", lonLat);
            }
            else
            {
                wheresql = string.Format("insert into belrator_userkaoqinset(Kaoqincompanylat,xiwamaxtime)values('{0}','{1}')", lonLat, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(wheresql) > 0;
        }

        /// <summary>
        /// 查询注册设备
        /// </summary>
        /// <param name="imie"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="tel"></param>
        /// <param name="virual"></param>
        /// <returns></returns>
        public override DataTable GetLoginData(string imie, string name, string type, string tel, string virual, string DbName)
        {
            string strWhere = "";
            string str = "";

            // Each non-empty filter is trimmed and matched as a substring. Empty filters return
            // every registered device ordered by num.
            if (!string.IsNullOrEmpty(name))
            {
                strWhere += " and  UserName like '%" + name.Trim() + "%'";
            }
            if (!string.IsNullOrEmpty(type))
            {
                strWhere += " and  PhoneType like '%" + type.Trim() + "%'";
            }
            if (!string.IsNullOrEmpty(tel))
            {
                strWhere += " and  PhoneTel like '%" + tel.Trim() + "%'";
            }
            if (!string.IsNullOrEmpty(imie))
            {
                strWhere += " and  Imie like '%" + imie.Trim() + "%'";
            }

            str = " 1=1";
            // deleted1 is '离职' when deleted is 0 and '恢复' otherwise. It names the action the list
            // offers, which LeavingorRestong then performs.
            string strSql = " select Guid,UpID,UserName,PhoneType,PhoneTel,Imie,UsePeople,LoginDate,Virtual,CASE WHEN deleted=0 THEN '离职' ELSE '恢复' END deleted1,deleted from Belrator_RegisterUser where 1=1  and (" + str + ") " + strWhere + "  order by num";
            return SQLDBManger.getDbHelper(DbName).Query(strSql).Tables[0];
        }

        /// <summary>
        /// 更新绑定设备
        /// </summary>
        public override bool UpdateUserUpID(string Guid, string upid, string VirualName, string DbName)
        {
            // Sets UpID on the device with that Guid unless it is marked deleted '1'. Returns
            // false only on a negative helper result.
            string strSql = " update Belrator_RegisterUser set UpID='" + upid + "' WHERE Guid='" + Guid + "' and (deleted!='1' or deleted is null)   ";

            if (SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 彻底删除用户设备
        /// </summary>
        /// <param name="imie"></param>
        /// <returns></returns>
        public override bool UpdateOne(string imie, string VirualName, string DbName)
        {
            // Deletes the device by IMIE and clears BindingPnoneMode on any account bound to it,
            // sending both statements as one text.
            string strSql = "delete from  Belrator_RegisterUser where imie='" + imie + "'";
            strSql = strSql + "UPDATE Belrator_User SET BindingPnoneMode='' WHERE BindingPnoneMode='" + imie + "'";
            if (SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取签到签退时间(体检灯泡)
        /// </summary> 
        public override DataTable GetInOutImg(string loginID, string aQDate, string aFlag, string DBName)
        {
            // Returns up to three photos per matching attendance row (Image1, Image3, Image2) as
            // src/thumb pairs for the login, sign type and date, skipping empty image columns. alt
            // is '签到' for SignType '1' and '签退' otherwise.
            string sql = string.Format(@"SELECT  Image1 as src,Image1 as thumb,case SignType when '1' then '签到'  else '签退' end as alt,loginid as pid
                                        FROM  belrator_userkaoqin  WHERE LoginID='{0}' and SignType='{1}' and Image1!=''  and Date='{2}' UNION   ALL
                                        SELECT  Image3 as src,Image3 as thumb,case SignType when '1' then '签到'  else '签退' end as alt,loginid as pid
                                        FROM  belrator_userkaoqin  WHERE LoginID='{0}' and SignType='{1}' and Image3!=''  and Date='{2}' UNION   ALL
                                        SELECT Image2 as src,Image2 as thumb ,case SignType when '1' then '签到'  else '签退' end as alt,loginid as pid 
                                        FROM  belrator_userkaoqin WHERE LoginID='{0}'  and SignType='{1}' and Image2!=''  and Date='{2}' ORDER BY loginid,src DESC;"
                                        , loginID, aFlag, aQDate);

            return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
        }
        #endregion

        #region 执行sql操作

        /// <summary>
        /// 生成唯一ID
        /// </summary>
        /// <returns></returns>
        public string CreateNewID()
        {
            // Same hex id algorithm as GenerateId.
            var result = 1L;
            foreach (var b in Guid.NewGuid().ToByteArray())
            {
                result *= b + 1;
            }

            return string.Format("{0:x}", result - DateTime.Now.Ticks);
        }
        #endregion

        #region 现场照片查询
        /// 照片查询select创建表
        /// <summary>
        /// 照片查询select创建表
        /// </summary>
        /// <param name="contion"></param>
        /// <returns></returns>
        public override DataTable GetDataByCus(string contion, string DbName)
        {
            // Lists the distinct branch names and StoreIDs that have non-deleted photos. contion
            // is raw SQL appended to WHERE. The inner query fixes billdate, BillId, etypeid and
            // ImageTypeID to '', so conditions on those columns only ever compare against empty
            // strings.
            string strWhere3 = "select distinct " +
                    "  c.FullName FullName, list.StoreID as orderid from " +
                " ( select '' billdate,'' BillId,u.Btypeid,'' etypeid , StoreID,'' ImageTypeID" +
                " from Belrator_UpLoadImage_list l,Belrator_UpLoadImage u where l.deleted!='1' and l.BillId=u.BillId  and u.deleted!='1' " +
                ")list left join Branch c on c.BranchID=list.StoreID where list.StoreID!=''  " + contion;

            return SQLDBManger.getDbHelper(DbName).Query(strWhere3.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询与select创建表
        /// </summary>
        /// <param name="contion"></param>
        /// <returns></returns>
        public override DataTable GetDataByEmp(string contion, string DbName)
        {
            // Lists the distinct login names and etypeids that have non-deleted upload bills,
            // filtered by the raw contion text.
            string strWhere1 = " select distinct r.LoginName FullName ,u.etypeid as orderid   from Belrator_UpLoadImage u " +
                "            left join belrator_user r on r.loginid  =u.etypeid where  u.etypeid!=''  and u.deleted!='1'  " + contion;

            return SQLDBManger.getDbHelper(DbName).Query(strWhere1.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询类型select创建表
        /// </summary>
        /// <param name="contion"></param>
        /// <returns></returns>
        public override DataTable GetDataByImgType(string contion, string DbName)
        {
            // Lists the distinct image type ids and names used by non-deleted photos that have a
            // non-empty type name.
            string strwhere = " select distinct  u.ImageTypeID as orderid,i.Typename FullName  from Belrator_UpLoadImage_LIST u  " +
                                "        left join Belrator_ImageType i on i.TypelId =u.ImageTypeID   where u.ImageTypeID!='' and  u.deleted!='1' and i.Typename!='' " + contion;

            return SQLDBManger.getDbHelper(DbName).Query(strwhere.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询日期select创建表
        /// </summary>
        /// <param name="contion"></param>
        /// <returns></returns>
        public override DataTable GetDataByDate(string contion, string DbName)
        {
            // The first 10 characters of billdate serve both as label and as key, one row per
            // distinct day.
            string strWhere2 = "select distinct  SUBSTRING(u.billdate,0,11) FullName,SUBSTRING(u.billdate,0,11) as orderid " +
                "                  from Belrator_UpLoadImage u where 1=1  and u.deleted!='1' " + contion;

            return SQLDBManger.getDbHelper(DbName).Query(strWhere2.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询select创建类型表
        /// </summary>
        /// <returns></returns>
        public override DataTable GetImgType(string DbName)
        {
            // Returns every image type as TypeID_ and FullName, including stopped and deleted
            // ones.
            string strWhere4 = "SELECT TypelId as TypeID_,Typename FullName  FROM Belrator_ImageType ";

            return SQLDBManger.getDbHelper(DbName).Query(strWhere4.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询往来单位详细
        /// </summary>
        /// <param name="storeID"></param>
        /// <param name="dateType"></param>
        /// <param name="pagetype"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override List<Belrator_UpimageModel> GetDataByCusDetail(string storeID, string dateType, string pagetype, string DbName)
        {
            // Groups one store's photos by day or month. Rows are copied into a table of this
            // call's own with an identity Num, and every row except the first of each billdate is
            // marked. Each unmarked row becomes a header whose detail list holds all rows of the
            // same billdate.
            string date = "";
            if (dateType == "today")
            {
                // "today" keys on the first 10 characters of billdate and any other dateType on
                // the first 7, so grouping is per day or per yyyy-MM month.
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }

            string strSql = @"  SELECT REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name," +
                            date + ",l.COMMENT, t.Typename,s.LoginName,CONVERT(varchar(16), l.times, 120) as times,u.address,c.fullname newname " +
                            " FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                            " left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid " +
                            " left join Stock c on c.typeid=u.storeID " +
                            " where   l.deleted!='1' and  u.storeID ='" + storeID + "' and l.deleted=0  and u.deleted=0  order by billdate,imgin";
            DataTable dt = SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // The GUID suffix keeps this table apart from concurrent calls; the drop below only
            // runs if that name already exists.
            string tempTable = "Belrator_Upimage_Temp" + Guid.NewGuid().ToString("N");//每次查询用自己的临时表
            string strSql3 = "Select Count(*) From sysobjects where name='" + tempTable + "'";
            if (SQLDBManger.getDbHelper(DbName).sqltoname(strSql3, 0) == "1")
            {
                strSql1 = new StringBuilder();
                strSql1.Append(" drop table " + tempTable + ";");
                SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            }
            //创建表
            strSql1 = new StringBuilder();
            strSql1.Append(" CREATE TABLE " + tempTable + "( ");
            strSql1.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
            strSql1.Append(" [ImgIn] [nvarchar](150),");
            strSql1.Append(" [Name] [nvarchar](150),");
            strSql1.Append(" [billdate] [nvarchar](150),");
            strSql1.Append(" [comment] [nvarchar](150),");
            strSql1.Append(" [Typename] [nvarchar](150),");
            strSql1.Append(" [LoginName] [nvarchar](150),");
            strSql1.Append(" [times] [nvarchar](150),");
            strSql1.Append(" [address] [nvarchar](150),");
            strSql1.Append(" [newname] [nvarchar](300),");
            strSql1.Append(" [newid] [nvarchar](300));");
            SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            strSql1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //插入数据到
                    strSql1.Append(" insert into " + tempTable + "(ImgIn,Name,billdate,comment,Typename,LoginName,times,address,newname,newid) ");
                    // ImgIn is stored with a "./" prefix and newid with storeID. All inserts are
                    // joined into one batch, which is sent only when rows exist.
                    strSql1.Append(" values('./" + dt.Rows[i]["ImgIn"].ToString() + "','" + dt.Rows[i]["name"].ToString() + "','" + dt.Rows[i]["billdate"].ToString()
                                    + "','" + dt.Rows[i]["comment"].ToString() + "','" + dt.Rows[i]["Typename"].ToString() + "','" + dt.Rows[i]["LoginName"].ToString()
                                    + "','" + dt.Rows[i]["times"].ToString() + "','" + dt.Rows[i]["address"].ToString() + "','" + dt.Rows[i]["newname"].ToString()
                                    + "','" + storeID + "') ");
                }
                SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            }
            strSql1 = new StringBuilder();

            // Marks repeats: MIN(Num) per billdate is the first inserted row and stays unmarked,
            // and every other row gets comment '1'. Trace: Nums 1 and 2 on day A and 3 on day B
            // leave 1 and 3 unmarked, giving two headers.
            strSql1.Append(" UPDATE dbo." + tempTable + " SET comment='1' from " + tempTable + " where Num IN "
                + " (SELECT Num FROM dbo." + tempTable + " WHERE Num NOT IN (SELECT MIN(Num) FROM dbo." + tempTable + " " +
                " GROUP BY billdate)) ;");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            strSql1 = new StringBuilder();
            strSql1.Append(" select * from " + tempTable + " order by num;");
            DataTable dtreturn = SQLDBManger.getDbHelper(DbName).Query(strSql1.ToString()).Tables[0];

            List<Belrator_UpimageModel> li = new List<Belrator_UpimageModel>();


            if (dtreturn != null && dtreturn.Rows.Count > 0)
            {
                Belrator_UpimageModel UpModel = null;
                for (int i = 0; i < dtreturn.Rows.Count; i++)
                {
                    if (dtreturn.Rows[i]["comment"].ToString() != "1")
                    {
                        UpModel = new Belrator_UpimageModel();
                        UpModel.viewId = dtreturn.Rows[i]["newid"].ToString();
                        // viewName joins the store name and the day or month key with nine spaces.
                        // viewId is the store id stored in newid.
                        UpModel.viewName = dtreturn.Rows[i]["newname"].ToString() + "         " + dtreturn.Rows[i]["billdate"].ToString();
                        UpModel.Name = dtreturn.Rows[i]["newname"].ToString();
                        // For each header, every row with the same billdate is read again in Num
                        // order, including the header's own row, so that row appears first in the
                        // details.
                        string sql2 = "select * from " + tempTable + " where billdate='" + dtreturn.Rows[i]["billdate"].ToString() + "' order by num;";
                        DataTable dt2 = SQLDBManger.getDbHelper(DbName).Query(sql2).Tables[0];
                        List<Belrator_UpimageDetaModel> li2 = new List<Belrator_UpimageDetaModel>();
                        Belrator_UpimageDetaModel dm = null;
                        if (dt2 != null && dt2.Rows.Count > 0)
                        {
                            for (int a = 0; a < dt2.Rows.Count; a++)
                            {

                                dm = new Belrator_UpimageDetaModel();
                                dm.Name = dt2.Rows[a]["newname"].ToString();
                                dm.ImgIn = dt2.Rows[a]["ImgIn"].ToString();
                                dm.typename = dt2.Rows[a]["Typename"].ToString();
                                dm.loginname = dt2.Rows[a]["LoginName"].ToString();
                                dm.times = dt2.Rows[a]["times"].ToString();
                                dm.address = dt2.Rows[a]["address"].ToString();
                                UpModel.billdate = dtreturn.Rows[i]["billdate"].ToString();
                                // publicId and pageType carry the store id and the caller's page
                                // type into every detail.
                                dm.publicId = storeID;
                                dm.pageType = pagetype;
                                li2.Add(dm);
                            }
                        }
                        UpModel.Lupimage = li2;
                        li.Add(UpModel);
                    }
                }
            }
            strSql1 = new StringBuilder();
            strSql1.Append(" drop table " + tempTable + ";");
            // The table is dropped after the models are built, so the models hold no reference to
            // it.
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());

            return li;
        }

        /// <summary>
        /// 照片查询职员详细
        /// </summary>
        /// <param name="eTypeid"></param>
        /// <param name="dateType"></param>
        /// <param name="pagetype"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override List<Belrator_UpimageModel> GetDataByEmpDetail(string eTypeid, string dateType, string pagetype, string DbName)
        {
            // Same grouping as GetDataByCusDetail for one employee's photos. newname is filled
            // with the login name and newid with eTypeid, and the details do not set Name.
            string date = "";
            if (dateType == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            string strSql = " SELECT   REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," +
                            date + ",t.Typename,s.LoginName,u.etypeid,CONVERT(varchar(16), l.times, 120) as times,u.address " +
                            "  FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                            "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                            " where  l.deleted!='1' and   u.etypeid ='" + eTypeid + "'  and l.deleted=0  and u.deleted=0  ORDER BY billdate,imgin ";
            DataTable dt = SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            string tempTable = "Belrator_Upimage_Temp" + Guid.NewGuid().ToString("N");//每次查询用自己的临时表
            string strSql3 = "Select Count(*) From sysobjects where name='" + tempTable + "'";
            if (SQLDBManger.getDbHelper(DbName).sqltoname(strSql3, 0) == "1")
            {
                strSql1 = new StringBuilder();
                strSql1.Append(" drop table " + tempTable + ";");
                SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            }
            //创建表
            strSql1 = new StringBuilder();
            strSql1.Append(" CREATE TABLE " + tempTable + "( ");
            strSql1.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
            strSql1.Append(" [ImgIn] [nvarchar](150),");
            strSql1.Append(" [Name] [nvarchar](150),");
            strSql1.Append(" [billdate] [nvarchar](150),");
            strSql1.Append(" [comment] [nvarchar](150),");
            strSql1.Append(" [Typename] [nvarchar](150),");
            strSql1.Append(" [LoginName] [nvarchar](150),");
            strSql1.Append(" [times] [nvarchar](150),");
            strSql1.Append(" [address] [nvarchar](150),");
            strSql1.Append(" [newname] [nvarchar](300),");
            strSql1.Append(" [newid] [nvarchar](300));");
            SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            strSql1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //插入数据到
                    strSql1.Append(" insert into " + tempTable + "(ImgIn,Name,billdate,comment,Typename,LoginName,times,address,newname,newid) ");
                    // The login name goes into both LoginName and newname. The header's viewName
                    // is therefore "login name" plus the date key.
                    strSql1.Append(" values('./" + dt.Rows[i]["ImgIn"].ToString() + "','" + dt.Rows[i]["name"].ToString() + "','" + dt.Rows[i]["billdate"].ToString() +
                                                "','" + dt.Rows[i]["comment"].ToString() + "','" + dt.Rows[i]["Typename"].ToString() + "','" + dt.Rows[i]["LoginName"].ToString() +
                                                "','" + dt.Rows[i]["times"].ToString() + "','" + dt.Rows[i]["address"].ToString() + "','" + dt.Rows[i]["LoginName"].ToString() +
                                                "','" + eTypeid + "') ");
                }
                SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            }
            strSql1 = new StringBuilder();

            strSql1.Append(" UPDATE dbo." + tempTable + " SET comment='1' from " + tempTable + " where Num IN (SELECT Num FROM dbo." + tempTable + " WHERE Num NOT IN (SELECT MIN(Num) FROM dbo." + tempTable + " " +
                 "  GROUP BY billdate)) ;");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            strSql1 = new StringBuilder();
            strSql1.Append(" select * from " + tempTable + " order by num;");
            DataTable dtreturn = SQLDBManger.getDbHelper(DbName).Query(strSql1.ToString()).Tables[0];

            List<Belrator_UpimageModel> li = new List<Belrator_UpimageModel>();


            if (dtreturn != null && dtreturn.Rows.Count > 0)
            {
                Belrator_UpimageModel UpModel = null;
                for (int i = 0; i < dtreturn.Rows.Count; i++)
                {
                    if (dtreturn.Rows[i]["comment"].ToString() != "1")
                    {
                        UpModel = new Belrator_UpimageModel();
                        UpModel.viewId = dtreturn.Rows[i]["newid"].ToString();
                        UpModel.viewName = dtreturn.Rows[i]["newname"].ToString() + "         " + dtreturn.Rows[i]["billdate"].ToString();
                        UpModel.Name = dtreturn.Rows[i]["newname"].ToString();
                        string sql2 = "select * from " + tempTable + " where billdate='" + dtreturn.Rows[i]["billdate"].ToString() + "' order by num;";
                        DataTable dt2 = SQLDBManger.getDbHelper(DbName).Query(sql2).Tables[0];
                        List<Belrator_UpimageDetaModel> li2 = new List<Belrator_UpimageDetaModel>();
                        Belrator_UpimageDetaModel dm = null;
                        if (dt2 != null && dt2.Rows.Count > 0)
                        {
                            for (int a = 0; a < dt2.Rows.Count; a++)
                            {

                                dm = new Belrator_UpimageDetaModel();
                                dm.ImgIn = dt2.Rows[a]["ImgIn"].ToString();
                                dm.typename = dt2.Rows[a]["Typename"].ToString();
                                dm.loginname = dt2.Rows[a]["LoginName"].ToString();
                                dm.times = dt2.Rows[a]["times"].ToString();
                                dm.address = dt2.Rows[a]["address"].ToString();
                                UpModel.billdate = dtreturn.Rows[i]["billdate"].ToString();
                                dm.publicId = eTypeid;
                                dm.pageType = pagetype;
                                li2.Add(dm);
                            }
                        }
                        UpModel.Lupimage = li2;
                        li.Add(UpModel);
                    }
                }
            }
            strSql1 = new StringBuilder();
            strSql1.Append(" drop table " + tempTable + ";");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());

            return li;
        }

        /// <summary>
        /// 照片查询类型详细
        /// </summary>
        /// <param name="imgType"></param>
        /// <param name="dateType"></param>
        /// <param name="pagetype"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override List<Belrator_UpimageModel> GetDataByTypeDetail(string imgType, string dateType, string pagetype, string DbName)
        {
            // Same grouping for one image type. "today" keys per day; "month" and any other value
            // key per month, with the latter also sorting by etypeid inside each month.
            string date = "";
            string pxtype = "";
            if (dateType == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
                pxtype = " order by billdate,imgin ";
            }
            else if (dateType == "month")
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
                pxtype = " order by billdate,imgin ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
                pxtype = " order by billdate,imgin,etypeid ";
            }

            // GROUP BY over every selected source column merges photo rows that are identical in
            // all of them before they reach the table.
            string strSql = " SELECT   REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,CONVERT(varchar(16), l.times, 120) as times,u.address " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and  l.ImageTypeID  ='" + imgType + "' and l.deleted=0  and u.deleted=0    group by ImgIn,l.COMMENT,t.Typename,s.LoginName,u.etypeid,l.times,u.billdate,u.etypeid ,u.address" + pxtype;
            DataTable dt = SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            string tempTable = "Belrator_Upimage_Temp" + Guid.NewGuid().ToString("N");//每次查询用自己的临时表
            string strSql3 = "Select Count(*) From sysobjects where name='" + tempTable + "'";
            if (SQLDBManger.getDbHelper(DbName).sqltoname(strSql3, 0) == "1")
            {
                strSql1 = new StringBuilder();
                strSql1.Append(" drop table " + tempTable + ";");
                SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            }
            //创建表
            strSql1 = new StringBuilder();
            strSql1.Append(" CREATE TABLE " + tempTable + "( ");
            strSql1.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
            strSql1.Append(" [ImgIn] [nvarchar](150),");
            strSql1.Append(" [Name] [nvarchar](150),");
            strSql1.Append(" [billdate] [nvarchar](150),");
            strSql1.Append(" [comment] [nvarchar](150),");
            strSql1.Append(" [Typename] [nvarchar](150),");
            strSql1.Append(" [LoginName] [nvarchar](150),");
            strSql1.Append(" [times] [nvarchar](150),");
            strSql1.Append(" [address] [nvarchar](150),");
            strSql1.Append(" [newname] [nvarchar](300),");
            strSql1.Append(" [newid] [nvarchar](300));");
            SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            strSql1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //插入数据到
                    strSql1.Append(" insert into " + tempTable + "(ImgIn,Name,billdate,comment,Typename,LoginName,times,address,newname,newid) ");
                    // The type name fills both Typename and newname and imgType fills newid, so
                    // the header shows the type name with its date key.
                    strSql1.Append(" values('./" + dt.Rows[i]["ImgIn"].ToString() + "','" + dt.Rows[i]["name"].ToString() + "','" + dt.Rows[i]["billdate"].ToString() +
                                                "','" + dt.Rows[i]["comment"].ToString() + "','" + dt.Rows[i]["Typename"].ToString() + "','" + dt.Rows[i]["LoginName"].ToString() +
                                                "','" + dt.Rows[i]["times"].ToString() + "','" + dt.Rows[i]["address"].ToString() + "','" + dt.Rows[i]["Typename"].ToString() +
                                                "','" + imgType + "') ");
                }
                SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            }
            strSql1 = new StringBuilder();

            strSql1.Append(" UPDATE dbo." + tempTable + " SET comment='1' from " + tempTable + " where Num IN " +
                "(SELECT Num FROM dbo." + tempTable + " WHERE Num NOT IN (SELECT MIN(Num) FROM dbo." + tempTable + " GROUP BY billdate  )) ;");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            strSql1 = new StringBuilder();
            strSql1.Append(" select * from " + tempTable + " order by num;");
            DataTable dtreturn = SQLDBManger.getDbHelper(DbName).Query(strSql1.ToString()).Tables[0];

            List<Belrator_UpimageModel> li = new List<Belrator_UpimageModel>();


            if (dtreturn != null && dtreturn.Rows.Count > 0)
            {
                Belrator_UpimageModel UpModel = null;
                for (int i = 0; i < dtreturn.Rows.Count; i++)
                {
                    if (dtreturn.Rows[i]["comment"].ToString() != "1")
                    {
                        UpModel = new Belrator_UpimageModel();
                        UpModel.viewId = dtreturn.Rows[i]["newid"].ToString();
                        UpModel.viewName = dtreturn.Rows[i]["newname"].ToString() + "         " + dtreturn.Rows[i]["billdate"].ToString();
                        UpModel.Name = dtreturn.Rows[i]["newname"].ToString();
                        string sql2 = "select * from " + tempTable + " where billdate='" + dtreturn.Rows[i]["billdate"].ToString() + "' order by num;";
                        DataTable dt2 = SQLDBManger.getDbHelper(DbName).Query(sql2).Tables[0];
                        List<Belrator_UpimageDetaModel> li2 = new List<Belrator_UpimageDetaModel>();
                        Belrator_UpimageDetaModel dm = null;
                        if (dt2 != null && dt2.Rows.Count > 0)
                        {
                            for (int a = 0; a < dt2.Rows.Count; a++)
                            {

                                dm = new Belrator_UpimageDetaModel();
                                dm.ImgIn = dt2.Rows[a]["ImgIn"].ToString();
                                dm.typename = dt2.Rows[a]["Typename"].ToString();
                                dm.loginname = dt2.Rows[a]["LoginName"].ToString();
                                dm.times = dt2.Rows[a]["times"].ToString();
                                dm.address = dt2.Rows[a]["address"].ToString();
                                UpModel.billdate = dtreturn.Rows[i]["billdate"].ToString();
                                dm.publicId = imgType;
                                dm.pageType = pagetype;
                                li2.Add(dm);
                            }
                        }
                        UpModel.Lupimage = li2;
                        li.Add(UpModel);
                    }
                }
            }
            strSql1 = new StringBuilder();
            strSql1.Append(" drop table " + tempTable + ";");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());

            return li;

        }

        /// <summary>
        /// 照片查询日期详细
        /// </summary>
        /// <param name="Date"></param>
        /// <param name="dateType"></param>
        /// <param name="pagetype"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override List<Belrator_UpimageModel> GetDataByDateDetail(string Date, string dateType, string pagetype, string DbName)
        {
            // Same grouping for one day, given as a 10-character key. Every inserted row stores
            // Date itself as billdate, so all rows fall into one group and produce one header.
            string date = "";
            if (dateType == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            string strSql = " SELECT  REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,CONVERT(varchar(16), l.times, 120) as times,u.address " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and  l.deleted=0  and u.deleted=0 and  SUBSTRING(u.billdate,0,11)  ='" + Date + "'   " +
                " group by ImgIn,l.COMMENT,u.billdate,t.Typename,s.LoginName,u.etypeid,l.times,u.address   order by billdate,imgin ";
            DataTable dt = SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            string tempTable = "Belrator_Upimage_Temp" + Guid.NewGuid().ToString("N");//每次查询用自己的临时表
            string strSql3 = "Select Count(*) From sysobjects where name='" + tempTable + "'";
            if (SQLDBManger.getDbHelper(DbName).sqltoname(strSql3, 0) == "1")
            {
                strSql1 = new StringBuilder();
                strSql1.Append(" drop table " + tempTable + ";");
                SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            }
            //创建表
            strSql1 = new StringBuilder();
            strSql1.Append(" CREATE TABLE " + tempTable + "( ");
            strSql1.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
            strSql1.Append(" [ImgIn] [nvarchar](150),");
            strSql1.Append(" [Name] [nvarchar](150),");
            strSql1.Append(" [billdate] [nvarchar](150),");
            strSql1.Append(" [comment] [nvarchar](150),");
            strSql1.Append(" [Typename] [nvarchar](150),");
            strSql1.Append(" [LoginName] [nvarchar](150),");
            strSql1.Append(" [times] [nvarchar](150),");
            strSql1.Append(" [address] [nvarchar](150),");
            strSql1.Append(" [newname] [nvarchar](300),");
            strSql1.Append(" [newid] [nvarchar](300));");
            SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql1.ToString());
            strSql1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //插入数据到
                    strSql1.Append(" insert into " + tempTable + "(ImgIn,Name,billdate,comment,Typename,LoginName,times,address,newname,newid) ");
                    // The row's own day or month key goes into newname and newid, which become the
                    // single header's viewName and viewId.
                    strSql1.Append(" values('./" + dt.Rows[i]["ImgIn"].ToString() + "','" + dt.Rows[i]["name"].ToString() + "','" + Date +
                                                "','" + dt.Rows[i]["comment"].ToString() + "','" + dt.Rows[i]["Typename"].ToString() + "','" + dt.Rows[i]["LoginName"].ToString() +
                                                "','" + dt.Rows[i]["times"].ToString() + "','" + dt.Rows[i]["address"].ToString() + "','" + dt.Rows[i]["billdate"].ToString() + "','" + dt.Rows[i]["billdate"].ToString() +
                                                "') ");
                }
                SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            }
            strSql1 = new StringBuilder();
            strSql1.Append(" UPDATE dbo." + tempTable + " SET comment='1' from " + tempTable + " where Num IN (SELECT Num FROM dbo." + tempTable + " WHERE Num NOT IN (SELECT MIN(Num) FROM dbo." + tempTable + " " +
                 "  GROUP BY billdate  )) ;");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());
            strSql1 = new StringBuilder();
            strSql1.Append(" select * from " + tempTable + " order by num;");
            DataTable dtreturn = SQLDBManger.getDbHelper(DbName).Query(strSql1.ToString()).Tables[0];

            List<Belrator_UpimageModel> li = new List<Belrator_UpimageModel>();


            if (dtreturn != null && dtreturn.Rows.Count > 0)
            {
                Belrator_UpimageModel UpModel = null;
                for (int i = 0; i < dtreturn.Rows.Count; i++)
                {
                    if (dtreturn.Rows[i]["comment"].ToString() != "1")
                    {
                        UpModel = new Belrator_UpimageModel();
                        UpModel.viewId = dtreturn.Rows[i]["newid"].ToString();
                        UpModel.viewName = dtreturn.Rows[i]["newname"].ToString() + "         " + dtreturn.Rows[i]["billdate"].ToString();
                        UpModel.Name = dtreturn.Rows[i]["newname"].ToString();
                        string sql2 = "select * from " + tempTable + " where billdate='" + dtreturn.Rows[i]["billdate"].ToString() + "' order by num;";
                        DataTable dt2 = SQLDBManger.getDbHelper(DbName).Query(sql2).Tables[0];
                        List<Belrator_UpimageDetaModel> li2 = new List<Belrator_UpimageDetaModel>();
                        Belrator_UpimageDetaModel dm = null;
                        if (dt2 != null && dt2.Rows.Count > 0)
                        {
                            for (int a = 0; a < dt2.Rows.Count; a++)
                            {
                                dm = new Belrator_UpimageDetaModel();
                                dm.ImgIn = dt2.Rows[a]["ImgIn"].ToString();
                                dm.typename = dt2.Rows[a]["Typename"].ToString();
                                dm.loginname = dt2.Rows[a]["LoginName"].ToString();
                                dm.times = dt2.Rows[a]["times"].ToString();
                                dm.address = dt2.Rows[a]["address"].ToString();
                                UpModel.billdate = dtreturn.Rows[i]["billdate"].ToString();
                                dm.publicId = Date;
                                dm.pageType = pagetype;
                                li2.Add(dm);
                            }
                        }
                        UpModel.Lupimage = li2;
                        li.Add(UpModel);
                    }
                }
            }
            strSql1 = new StringBuilder();
            strSql1.Append(" drop table " + tempTable + ";");
            SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql1.ToString());

            return li;
        }

        /// <summary>
        ///  照片查询往来单位详细(图片)
        /// </summary>
        public override DataTable GetImageByCusDETAIL(string BTYPEID, string choosetype, string DbName)
        {
            string date = "";
            if (choosetype == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            // Returns the raw photo rows of one company (u.Btypeid) as src/thumb pairs, newest
            // date key first. Only list rows marked deleted are excluded here; the upload bill's
            // deleted flag is not checked.
            string strSql = "  SELECT REPLACE(imgin,'\\','/') src ,REPLACE(imgin,'','/') thumb,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times " +
                " FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                " left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid " +
                "where  l.deleted!='1' and   u.Btypeid ='" + BTYPEID + "'   ORDER BY billdate DESC , imgin  ";
            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];

        }

        /// <summary>
        /// 照片查询职员详细(图片)
        /// </summary>
        public override DataTable GetImageByEmpDetail(string ETYPEID, string choosetype, string DbName)
        {
            string date = "";
            if (choosetype == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            // Returns the raw photo rows of one employee, newest date key first. Only the list
            // row's deleted flag is checked.
            string strSql = "  SELECT  REPLACE(imgin,'\\','/') src , REPLACE(imgin,'','/') thumb,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times " +
                "  FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where l.deleted!='1' and  u.etypeid ='" + ETYPEID + "'   ORDER BY billdate DESC , imgin  ";
            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        ///  照片查询类型详细(图片)
        /// </summary>
        public override DataTable GetImageByTypeDetail(string TYPEID, string choosetype, string DbName)
        {
            string date = "";
            if (choosetype == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            // Returns the raw photo rows of one image type, newest date key first.
            string strSql = "  SELECT  REPLACE(imgin,'\\','/') src , REPLACE(imgin,'','/') thumb,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and l.ImageTypeID  ='" + TYPEID + "'  ORDER BY billdate DESC , imgin  ";
            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询日期详细(图片)
        /// </summary>
        public override DataTable GetImageByDateDetail(string Date, string choosetype, string DbName)
        {
            string date = "";
            if (choosetype == "today")
            {
                date = " SUBSTRING(u.billdate,0,11) billdate ";
            }
            else
            {
                date = " SUBSTRING (u.billdate,0,8) billdate ";
            }
            // Returns the raw photo rows of one day (first 10 characters of billdate); GROUP BY
            // merges rows identical in every selected column.
            string strSql = "  SELECT  REPLACE(imgin,'\\','/') src , REPLACE(imgin,'','/') thumb,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and SUBSTRING(u.billdate,0,11)  ='" + Date + "'  " +
                " group by ImgIn,l.COMMENT,t.Typename,s.LoginName,u.etypeid,l.times,u.billdate   ORDER BY billdate DESC , imgin  ";
            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 照片查询详细往来单位 职员 日期 类型 URL
        /// </summary>
        public override DataTable GetPhotoDetailDataUrl(string id, string dateType, string pagetype, string DbName)
        {
            // Returns the ungrouped rows behind the four detail views. "stockname" filters by
            // StoreID with the Stock name as newname, "emporename" by employee, "ptypetype" by
            // image type and "imagetime" by day. Any other pagetype leaves strSql empty.
            string strSql = string.Empty;
            if (pagetype == "stockname")
            {
                string date = "";
                if (dateType == "today")
                {
                    date = " SUBSTRING(u.billdate,0,11) billdate ";
                }
                else
                {
                    date = " SUBSTRING (u.billdate,0,8) billdate ";
                }
                strSql = "  SELECT REPLACE(imgin,'\\','/') ImgIn ," +
                            "REPLACE(imgin,'','/') name," + date + ",l.COMMENT, t.Typename,s.LoginName,l.times,u.address,Stock.fullname newname " +
                            " FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                            " left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid " +
                            " left join Stock on Stock.typeid=u.StoreID " +
                            " where   l.deleted!='1' and  u.StoreID ='" + id + "' and l.deleted=0  and u.deleted=0  order by billdate desc ,imgin";
            }
            else if (pagetype == "emporename")
            {
                string date = "";
                if (dateType == "today")
                {
                    date = " SUBSTRING(u.billdate,0,11) billdate ";
                }
                else
                {
                    date = " SUBSTRING (u.billdate,0,8) billdate ";
                }

                strSql = " SELECT   REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times,u.address " +
                   "  FROM Belrator_UpLoadImage_list l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                   "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                   " where  l.deleted!='1' and   u.etypeid ='" + id + "'  and l.deleted=0  and u.deleted=0  ORDER BY billdate,imgin ";
            }
            else if (pagetype == "ptypetype")
            {
                string date = "";
                if (dateType == "today")
                {
                    date = " SUBSTRING(u.billdate,0,11) billdate ";
                }
                else
                {
                    date = " SUBSTRING (u.billdate,0,8) billdate ";
                }
                strSql = " SELECT   REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times,u.address " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and  l.ImageTypeID  ='" + id + "' and l.deleted=0  and u.deleted=0    group by ImgIn,l.COMMENT,t.Typename,s.LoginName,u.etypeid,l.times,u.billdate,u.etypeid ,u.address  order by billdate,imgin ";
            }
            else if (pagetype == "imagetime")
            {
                string date = "";
                if (dateType == "today")
                {
                    date = " SUBSTRING(u.billdate,0,11) billdate ";
                }
                else
                {
                    date = " SUBSTRING (u.billdate,0,8) billdate ";
                }
                strSql = " SELECT  REPLACE(imgin,'\\','/') ImgIn ,REPLACE(imgin,'','/') name,l.COMMENT," + date + ",t.Typename,s.LoginName,u.etypeid,l.times,u.address " +
                "  FROM Belrator_UpLoadImage_list  l left join Belrator_UpLoadImage u on u.BillId=l.BillId " +
                "  left join Belrator_ImageType t on t.TypelId=l.imagetypeid left join Belrator_user s on s.LoginID=u.etypeid" +
                " where  l.deleted!='1' and  l.deleted=0  and u.deleted=0 and  SUBSTRING(u.billdate,0,11)  ='" + id + "'   group by ImgIn,l.COMMENT,u.billdate,t.Typename,s.LoginName,u.etypeid,l.times,u.address   order by billdate,imgin ";
            }

            return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];

        }

        ///照片查询更新显示
        /// <summary>
        /// 照片查询更新显示
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override DataTable RefreshImage(string DbName)
        {
            // Returns non-deleted photo list rows as num, type and path; grouping by all three
            // columns removes exact duplicates.
            string sql = @"  SELECT num,ImageTypeID,imgin FROM  Belrator_UpLoadImage_list where deleted!='1' GROUP BY ImageTypeID,imgin,num";
            return SQLDBManger.getDbHelper(DbName).QueryTable(sql);
        }
        ///照片查询删除图片
        /// <summary>
        /// 照片查询删除图片
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="num"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public override int DeleteImage(string typeid, string num, string DbName)
        {
            // Soft-deletes photo list rows by num, by image type, or by both. With both arguments
            // empty, WHERE is just 1=1 and every row is marked deleted.
            string wheresql = "";
            if (!string.IsNullOrEmpty(num))
            {
                wheresql = " and num='" + num + "'";
            }
            if (!string.IsNullOrEmpty(typeid))
            {
                wheresql = wheresql + " and  ImageTypeID='" + typeid + "'";
            }
            string strSql = " UPDATE Belrator_UpLoadImage_list SET deleted=1 where 1=1  " + wheresql;
            return SQLDBManger.getDbHelper(DbName).ExcueNoQuery(strSql);
        }

        #endregion
    }
}
