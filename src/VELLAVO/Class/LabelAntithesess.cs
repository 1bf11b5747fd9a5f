/*
 * Holds a fixed table that pairs each OldElementLabelOption with a numeric code, built once in the
 * constructor as entries of this list. Callers look up an entry by option through IndexOf to read
 * its code.
 */
using System.Collections.Generic;

namespace VELLAVO.Class
{
    /// <summary>
    /// 标签关联
    /// </summary>
    public class LabelAntithesess : List<LabelAntitheses>
    {
        /// <summary>
        /// 添加关系
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cmd"></param>
        private void AddLa(int id, OldElementLabelOption cmd)
        {
            // Each pairing gets its own new object, so entries share no state.
            LabelAntitheses temp = new LabelAntitheses();
            temp.Id = id;
            temp.Option = cmd;
            this.Add(temp);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public LabelAntitheses IndexOf(OldElementLabelOption cmd)
        {
            // Scans in insertion order, and the first entry whose Option matches wins. It returns
            // the entry itself, not its position, which sets it apart from the inherited List
            // IndexOf that it overloads.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Option == cmd)
                {
                    return this[i];
                }
            }
            // Null means no entry holds the option, for example after the list was cleared or when
            // an option was never added.
            return null;
        }

        /// <summary>
        /// Fills the table. Codes are not unique, so a code alone cannot identify an option.
        /// </summary>
        public LabelAntithesess()
        {
            AddLa(1001, OldElementLabelOption.tpnBarCode);//--商品编码
            AddLa(7001, OldElementLabelOption.tpnName);// 名称;
            AddLa(3001, OldElementLabelOption.tpnUnitPrice);//  ''--单价
            AddLa(2001, OldElementLabelOption.tpnWeight);//     ''--重量
            AddLa(3002, OldElementLabelOption.tpnPrice);//   ''--总价   
            AddLa(4005, OldElementLabelOption.tpnValidDate);// 有效日期
            AddLa(4003, OldElementLabelOption.tpnPackageDate);// 包装日期
            AddLa(7004, OldElementLabelOption.tpnMessage1);//     ''--文字信息1
            // Uses the same code 7004 as tpnMessage1, so both message options map to one code.
            AddLa(7004, OldElementLabelOption.tpnMessage2);//     ''--文字信息2
            AddLa(9101, OldElementLabelOption.tpnLFCode);//    ''--分割码
            AddLa(7022, OldElementLabelOption.tpnHead);//     ''--表头
            AddLa(7023, OldElementLabelOption.tpnBottom);//    ''--附文
            AddLa(3004, OldElementLabelOption.tpnRebate);//    ''--优惠金额
            AddLa(3003, OldElementLabelOption.tpnUnitPriceRebate);//''--优惠单价
            AddLa(9102, OldElementLabelOption.tpnNumber);//    ''--内置号码
            AddLa(9103, OldElementLabelOption.tpnAscend);//    ''--顺序
            AddLa(6003, OldElementLabelOption.tpnSalenub);//    ''--销量
            AddLa(5002, OldElementLabelOption.tpnDate);//      ''--日期
            AddLa(2002, OldElementLabelOption.tpnTare);//       ''--皮重
            AddLa(2005, OldElementLabelOption.tpnGross);//     ''--毛重
            AddLa(2003, OldElementLabelOption.tpIceWeight);//   ''--冰重
            AddLa(5004, OldElementLabelOption.tpAvaTime);//    ''--包装时间
            AddLa(5003, OldElementLabelOption.tpPackTime);//    ''--有效时间
            AddLa(6001, OldElementLabelOption.tpShelflife);//   ''--保质期
            // Code 0 is given to both tpClerknum and tpNetWeight.
            AddLa(0, OldElementLabelOption.tpClerknum);
            AddLa(0, OldElementLabelOption.tpNetWeight);
            AddLa(4001, OldElementLabelOption.tpProductionDate);//:--生产日期
        }
         

    }
}
