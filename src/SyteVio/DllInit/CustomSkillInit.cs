/*
 * Static helpers for custom skills: a table of five modifier values and two duration formulas.
 * Speedupdate and Dizzyupdate apply the same rule, scaling a base time by the difference between
 * an attacker value and a hitter value. Skill_340603 calls Dizzyupdate to set its stun length.
 */
using System.Collections.Concurrent;

using CommonAI.Messages;
using CommonAI.Zone.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.Units;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ItemList;
using CommonAI.Zone.Resources;
using CommonLang;
using ZaldaraCommon.Plugins.SpellList;

using SyteVio.CustomSkill;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using CommonLang.CSV;
using ZaldaraSelfExpansion.Assets.SvrData;
using ZaldaraSelfExpansion.TemplateMessages;
using CommonAI.Messages.TemplateMessages;


namespace SyteVio.DllInit
{
    /// <summary>
    /// 这个类是初始化方法,作为填写其他需要的配置地方
    /// </summary>
    public static class CustomSkillInit
    {
        public static int[] skill_24020 = { 10, 20, 30, 40, 50 };//其中3技能命中率修正基础值

        /// <summary>
        /// 计算攻击者增减速基础时间
        /// </summary>
        public static int Speedupdate(int attacker,int hitter,int time)
        {
            
            
            // Each 10000 points of difference shifts the factor by 1. For example, 6000 against
            // 1000 gives 1.5, so 4000 ms becomes 6000.
            float coe = 1 + ((attacker-hitter) / 10000f);      //给定系数
             // The factor never drops below 0.1. A gap of -20000 gives -1, which is raised to 0.1,
             // so 5000 ms becomes 500.
             if (coe <= 0.1f)
             {
                 coe = 0.1f;
             }
            float other = coe * time;//浮动部分
            int otherinit = (int)other;
            // The cast truncates toward zero, and a result of 0 or less becomes 1, so a base time
            // of 0 still returns 1.
            if (otherinit <=0)
            {
                otherinit = 1;
            }
            return otherinit;//减速时间
        }
        /// <summary>
        /// 击打者计算眩晕计算时间
        /// </summary>
        public static int Dizzyupdate(int attacker, int hitter, int time)
        {


            // Uses the same formula as Speedupdate. For example, 3000 against 5500 gives 0.75, so
            // 4000 ms becomes 3000.
            float coe = 1 + ((attacker - hitter) / 10000f);      //给定系数
            if (coe <= 0.1f)
            {
                coe = 0.1f;
            }
            float other = coe * time;//浮动部分
            int otherinit = (int)other;
            if (otherinit <= 0)
            {
                otherinit = 1;
            }
            return otherinit;//眩晕时间
        }



    }
}
