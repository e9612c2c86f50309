/*
 * Turns each hit into magic damage based on the caster's Atk, picks a damage coefficient by the
 * spell that produced the hit, and puts buff 81021 on the target. Spell template 230501 uses a
 * fixed coefficient and 230502 one that grows with skill level. Any other source leaves the
 * coefficient as it arrived. OnInit does the same as in the other skills here.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.BuffAttribute;


namespace SyteVio.CustomSkill
{
    class Skill_23050 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        public GameSkill bufSkill;
        
        int[] SkillDamage = new int[]  {10,20,30,40,50,60,70,80,90,100};
        /// <summary>
        /// Per-level base coefficient, indexed by skill level - 1. Its 40 entries rise by 0.006
        /// from 0.10 to 0.334, and each is multiplied by 1.6 when used.
        /// </summary>
        float[] Coefficient = new float[] { 0.10f, 0.106f, 0.112f, 0.118f, 0.124f, 0.13f, 0.136f, 0.142f, 0.148f, 0.154f, 0.16f, 0.166f, 0.172f, 0.178f, 0.184f, 0.19f, 0.196f, 0.202f, 0.208f, 0.214f, 0.22f, 0.226f, 0.232f, 0.238f, 0.244f, 0.25f, 0.256f, 0.262f, 0.268f, 0.274f, 0.28f, 0.286f, 0.292f, 0.298f, 0.304f, 0.31f, 0.316f, 0.322f, 0.328f, 0.334f };
        public static int _SkillID = 23050;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var mProp = unit.mProp;
                if (mProp != null)
                {
                }
            }

            if (template != null)
            {
                var props = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (props != null)
                {
                    props.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var iterator in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (iterator.SkillID == 99999)
                    {
                        bufSkill = iterator;
                        break;
                    }
                }
            }
        }


        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source,
            GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            var atk = 1;
            atk = attacker.MirrorProp.getPropValue(ExtraPropType.Atk);

            // The caster's Atk is passed as the magic attack value, and the physical value is set
            // to 0.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;

            var spell = source.FromSpell;
            if (spell != null)
            {
                if (spell.TemplateID == 230501)
                {
                    if (gs != null)
                    {
                        // Fixed at 1.6 * 0.1 = 0.16, which equals the level 1 result of the scaled
                        // table below.
                        battleExtraParms.DamageCoefficient = 1.60f * 0.1f;
                    }
                }
                if (spell.TemplateID == 230502)
                {
                    if (gs != null)
                    {
                        // Scaled coefficient. For example, level 1 gives 0.10 * 1.6 = 0.16, level
                        // 20 gives 0.214 * 1.6 = 0.3424, and level 40 gives 0.5344.
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1]*1.6f;
                    }
                }
            }

            // Added on every hit, whatever the spell and even when FromSpell is null.
            hitter.mUnit.addBuff(81021, attacker.mUnit);





            return 0;
        }

    }
}
