/*
 * Maps device error codes to display captions. The constructor first registers a built-in caption
 * for each known code and then calls LoadLanguage, which replaces a caption wherever the current
 * language file has a non-blank value for that code. Callers turn a code into text through
 * IndexOf(int).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class ErrDefines : List<ErrDefine>
    {
        public void AddDefine(int id, string caption)
        {
            ErrDefine n = new ErrDefine();
            n.Id = id;
            n.Caption = caption;

            Add(n);
        
        }

        /// <summary>
        /// Overloads List.IndexOf by signature: it takes a code and returns that entry's caption,
        /// not a position. The scan is linear and the first entry with a matching Id wins, so a
        /// duplicate code can never be reached. An unknown code returns "", not null.
        /// </summary>
        public string IndexOf(int id)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Id == id)
                {
                    return this[i].Caption;
                }
            }

            return "";
        }

        /// <summary>
        /// Reads the ini file named by Pub.CurrentlyLanguage, section "ErrDefines", keyed by the
        /// code as decimal text; for example, code 1001 looks up key "1001". An empty or
        /// whitespace-only value keeps the built-in caption.
        /// </summary>
        private void LoadLanguage()
        {
            inifiles ini = new inifiles(Pub.CurrentlyLanguage);

            for (int i = 0; i < Count; i++)
            {
                ErrDefine d = this[i];
                string s = ini.IniReadValue("ErrDefines", d.Id.ToString(), "");
                if (s.Trim() != "")
                {
                    d.Caption = s;
                }
            }

        }

        public ErrDefines()
        {
            AddDefine(1,"现正要交易模式或未清日报表");
            AddDefine(2,"(错误的程序ERR2)错误的主板号");
            AddDefine(3,"(更新错误ERR3)UPDATE 8K程式的CHECK SUM错误");
            AddDefine(4,"(更新错误ERR4)程序CHECK SUM错误"); 
            AddDefine(5,"程序下载失败");
            AddDefine(6,"现正要交易模式或现正在关机模式");
            AddDefine(7,"下载的数据长度超过可使用的空间(地址溢出)");
            AddDefine(8,"结构错误"); 
            AddDefine(9,"波特频错误");
            AddDefine(10,"包号错误");
            AddDefine(11,"记忆体未插入");
            AddDefine(12,"没有此功能");
            AddDefine(13,"HECR 命令错误");
            AddDefine(14,"旧键盘(备注:下载自定义键盘表)");
            AddDefine(15,"错误的头信息标题"); 
            AddDefine(16,"操作失败(备注:ECR操作上错误)");
            AddDefine(17,"正在打印");  
            AddDefine(18,"不是连续同一种数据");  
            AddDefine(19,"错误数据"); 
            AddDefine(20,"时间设定出错"); 
            AddDefine(21,"日期设定出错"); 
            AddDefine(22,"写入数据失败"); 
            AddDefine(23,"没空间"); 
            AddDefine(24,"没有纸"); 
            AddDefine(25,"上位机通信随机码不一致"); 
            AddDefine(26,"标签未取走");  
            AddDefine(27,"打印机机盖打开");  
            AddDefine(1001,"检查冲突");  

            // Must run after every AddDefine call, because it only rewrites entries already in the
            // list; an entry added later keeps its built-in caption.
            LoadLanguage();
        }
    }
}
