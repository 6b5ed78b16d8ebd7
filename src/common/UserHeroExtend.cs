namespace common
{
    /// <summary>
    /// The client's side of a hero from the server: its rows of the hero, quality and military-rank
    /// tables, and the buffs its skills give to an attribute.
    /// </summary>
    public partial class UserHero
    {
        /// <summary>
        /// The quality as a number, the name of its border sprite.
        /// </summary>
        public string StrQuality
        {
            get { return quality.ToString(); }
        }

        /// <summary>
        /// The rpg_hero row of heroId.
        /// </summary>
        public RpgHeroData ClientData
        {
            get { return TableTool.GetTableDataRow<RpgHeroData>(heroId); }
        }

        /// <summary>
        /// The quality row of this hero at its quality; null when there is none.
        /// </summary>
        public QualityData HeroQualityData
        {
            get { return TableTool.GetTableData<QualityData>().Find(q => q.character_id == heroId && q.quality == quality); }
        }

        /// <summary>
        /// The military_rank row of this hero at its rank; null when there is none.
        /// </summary>
        public MilitaryRankData RankData
        {
            get { return TableTool.GetTableData<MilitaryRankData>().Find(r => r.character_id == heroId && r.rank == rank); }
        }

        /// <summary>
        /// What the buffs of the hero's four skills give to attr: a factor (1 without any) and an
        /// amount added. Skills or buffs without a row are passed over.
        /// </summary>
        public void GetSkillBuffBySelf(AttribValue attr, out float buffFactor, out float skillAdd)
        {
            buffFactor = 1f;
            skillAdd = 0f;
            RpgHeroData data = ClientData;
            foreach (int skillId in new[] { data.rpgSkillAttackID1, data.rpgSkillAttackID2, data.rpgSkillAttackID3, data.rpgSkillAttackID4 })
            {
                SkillData skill = TableTool.GetTableDataRow<SkillData>(skillId);
                if (skill == null)
                {
                    continue;
                }
                foreach (int buffId in new[] { skill.BuffID1, skill.BuffID2, skill.BuffID3, skill.BuffID4 })
                {
                    SkillBuffData buff = TableTool.GetTableDataRow<SkillBuffData>(buffId);
                    if (buff == null || buff.AttributeType != (int)attr)
                    {
                        continue;
                    }
                    switch ((EmSkillBuffFormulaType)buff.FormulaType)
                    {
                        case EmSkillBuffFormulaType.AddNum:
                            skillAdd += buff.BufferValue1;
                            break;
                        case EmSkillBuffFormulaType.MultiProp:
                            buffFactor += buff.BufferValue1;
                            break;
                        case EmSkillBuffFormulaType.MultiLev:
                            skillAdd += buff.BufferValue1 * level;
                            break;
                    }
                }
            }
        }
    }
}
