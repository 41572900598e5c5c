/*
 * A config row type that holds only its id.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 下载礼包配置。
    /// </summary>
    public class DownGiftConfig_Item : BeanBuilder
    {
        public int id;
    }
}
