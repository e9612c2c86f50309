/*
 * Extends UnitBuff with hard-wired effects keyed on buff IDs. OnHit picks one branch by
 * source.FromBuff.ID. A branch can change hate, restore HP or MP, deal fixed or MaxHP-based
 * damage, or add follow-up buffs, and OnHit then returns the base class result. OnBuffEnd runs the
 * base handler first and then reacts to the ending buff's state.ID. It can kill the unit, start a
 * skill cooldown, strip a set of buffs or drop a player's lock target. Any ID not listed gets only
 * the base behaviour.
 */
using System;
using System.Collections.Generic;

using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Helper;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using static CommonAI.Zone.Helper.HateSystem;
using ZaldaraCommon.Plugins.Units;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonLang;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 这里做一些自定义的处理
    /// </summary>
    class BuffManager : UnitBuff
    {
        Random r = new Random();
        public override int OnHit(ZaldaraVirtual hitter, ZaldaraVirtual attacker, AttackSource source)
        {
            // The IDs are checked in order and at most one branch runs per hit. They are plain
            // literals, so each new buff needs its own else-if here.
            if (source.FromBuff.ID == 30093)//嘲讽
            {
                // GetHateList fills a fresh list, and the loop zeroes HateValue on the entry whose
                // Unit is the attacker's unit. It stops at the first match, and if the attacker
                // has no entry nothing is changed.
                List<HateInfo> hateList = new List<HateInfo>();
                hitter.GetHateSystem().GetHateList(hateList);
                foreach (HateInfo hi in hateList)
                {
                    if (hi.Unit == attacker.mUnit)
                    {
                        hi.HateValue = 0;
                        break;
                    }
                }
            }
            else if (source.FromBuff.ID == 30096)//生命恢复
            {
                //这部分为战士的狂暴手动加血,恢复范围10%hp
                int hp = hitter.mUnit.MaxHP;
                // Integer math truncates: MaxHP 12345 gives 123450/100 = 1234 HP. The hitter is
                // passed as the source of its own heal.
                int addhp = (hp * 10)/100;
                hitter.mUnit.AddHP(addhp, hitter.mUnit);
            }
            else if (source.FromBuff.ID == 30099)//回蓝
            {
                //这部分为标准的神恢复技能增加蓝量20%
                int mp = hitter.mUnit.MaxMP;
                int addmp = (mp * 20)/100;
                // MP is raised by assigning the sum to CurrentMP directly, not through an add
                // call. MaxMP 999 gives 19980/100 = 199 MP.
                hitter.mUnit.CurrentMP = hitter.mUnit.CurrentMP + addmp;
            }
            else if (source.FromBuff.ID== 62137)//碎骨
            {
                // Fixed damage is a negative AddHP credited to the attacker's unit. The 63006
                // branch below does the same with 2750.
                hitter.mUnit.AddHP(-3000, attacker.mUnit);
            }
            else if (source.FromBuff.ID == 63006)//碎骨
            {
                hitter.mUnit.AddHP(-2750, attacker.mUnit);
            }
            else if (source.FromBuff.ID == 31606)
            {
                int hp = hitter.mUnit.MaxHP;
                // Deals a quarter of MaxHP, truncated, so MaxHP 10003 deals 2500 damage.
                int addhp = hp/4;
                hitter.mUnit.AddHP(-addhp, attacker.mUnit);
            }
            else if (source.FromBuff.ID == 31610)
            {
                int hp = hitter.mUnit.MaxHP;
                // Deals one thirteenth of MaxHP, truncated. MaxHP 26000 deals 2000, and MaxHP 12
                // deals 0.
                int addhp = hp / 13;
                hitter.mUnit.AddHP(-addhp, attacker.mUnit);
            }
            else if (source.FromBuff.ID == 62167)
            {
                // The two buffs are added only while the hitter carries buff 62164, and the hitter
                // is the sender of both.
                InstanceUnit.BuffState state = hitter.mUnit.GetBuffByID(62164);
                if (state != null)
                {
                    hitter.mUnit.addBuff(30158, hitter.mUnit);
                    hitter.mUnit.addBuff(62168, hitter.mUnit);
                }

            }
            // Every branch, and every unmatched ID, ends here, so callers receive the base OnHit
            // result.
            return base.OnHit(hitter, attacker, source);
        }
        public override void OnBuffEnd(ZaldaraVirtual hitter, InstanceUnit.BuffState state)
        {
            // Base handling of the ending buff runs before any custom reaction below.
            base.OnBuffEnd(hitter, state);
            
            // For this ID and the next two, the unit is killed when the buff ends, with itself
            // named as the killer.
            if (state.ID == 62110)//击杀boss buff有一个死亡状态
            {
                hitter.mUnit.kill(hitter.mUnit);//触发死亡
            }
            else if (state.ID == 62126)//弱点buff死掉之后
            {
                hitter.mUnit.kill(hitter.mUnit);//触发死亡
            }
            else if (state.ID == 62138)//击杀boss2的buff
            {
                hitter.mUnit.kill(hitter.mUnit);//触发死亡
            }
            else if (state.ID == 91001)//尘土飞扬1技能buff结束,设置技能cd
            {
                // The cooldown length is in milliseconds, so 90000 ms is 90 seconds.
                hitter.mUnit.StartSkillCD(32001, 90000);//设置boss追击技能CD1.5分钟
            }
            else if (state.ID == 91002)//尘土飞扬2技能buff结束,设置技能cd
            {
                hitter.mUnit.StartSkillCD(32002, 90000);//设置boss追击技能CD1.5分钟
            }
            else if (state.ID == 31405)//盾护贵师buff结束时的回调
            {
                // Strips a fixed list of nine buffs from the same unit when buff 31405 ends.
                hitter.mUnit.removeBuff(31100);
                hitter.mUnit.removeBuff(31102);
                hitter.mUnit.removeBuff(31104);
                hitter.mUnit.removeBuff(31105);
                hitter.mUnit.removeBuff(31106);
                hitter.mUnit.removeBuff(31500);
                hitter.mUnit.removeBuff(31501);
                hitter.mUnit.removeBuff(31502);
                hitter.mUnit.removeBuff(52004);//移除盾护贵师buff
            }
            else if (state.ID == 10049)//自动跟随buff
            {
                // Only a player sender is handled, and the 'is' test guarantees that the following
                // 'as' cast is non-null.
                if (state.Sender != null && state.Sender is ZaldaraInstancePlayer)
                {
                    // The lock is kept only if the locked target exists, is active and lies within
                    // SUMMON_IDLEFOLLOW_DISTANCE_MAX of the player. Failing any of these clears
                    // it.
                    ZaldaraInstancePlayer tip = state.Sender as ZaldaraInstancePlayer;
                    //使用者还锁定着处于激活状态的目标，并且与目标的距离在设置最大距离之内
                    if (tip.getLockTarget() != null && tip.getLockTarget().IsActive == true
                        && CMath.includeRoundPoint(tip.getLockTarget().X, tip.getLockTarget().Y,
                           (tip.Templates.ExtConfig as ZaldaraConfig).SUMMON_IDLEFOLLOW_DISTANCE_MAX, tip.X, tip.Y))
                    {
                    }
                    else
                    {
                        //否则清理锁定信息
                        tip.ClearLockTarget();
                    }
                }
            }
            
           
        }
        /// <summary>
        /// Returns 0 as this handler's ability ID.
        /// </summary>
        public override int GetAbilityID()
        {
            return 0;
        }
    }
}
