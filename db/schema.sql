-- Tables of the CRM, in T-SQL as SQL Server takes them. Loaded through the SQL Server stand-in.

-- 用户
create table qp_crm_username (
    id int identity(1,1) primary key,
    Username nvarchar(50) not null,
    Password nvarchar(50) not null,
    Realname nvarchar(50),
    UnitId int default 0,
    ResponId int default 0,
    PostId int default 0,
    Email nvarchar(100),
    ShouJi nvarchar(50),
    Iflogin int default 1,
    Sex nvarchar(10),
    Remark nvarchar(500),
    settime datetime,
    ResponQx nvarchar(max),
    lasttime datetime,
    Sid int default 0
)
GO
-- 部门
create table qp_crm_UnitName (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    remark nvarchar(500),
    ParentNodesID int default 0,
    LineW nvarchar(50),
    QxString nvarchar(50)
)
GO
create table qp_crm_UnitNameKey (
    id int identity(1,1) primary key,
    name nvarchar(50)
)
GO
-- 职位
create table qp_crm_PostName (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    remark nvarchar(500)
)
GO
-- 角色
create table qp_crm_Respon (
    id int identity(1,1) primary key,
    name nvarchar(100),
    remark nvarchar(500),
    Perstr nvarchar(max)
)
GO
-- 权限目录：每行一个功能，每个操作一个权限码，'0' 表示无此操作
create table qp_crm_ResponQx (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    quanbu nvarchar(20),
    xinzeng nvarchar(20),
    chakan nvarchar(20),
    xiguai nvarchar(20),
    shanchu nvarchar(20),
    daochu nvarchar(20),
    shenpi nvarchar(20),
    shouquan nvarchar(20),
    chaxun nvarchar(20),
    paixu int
)
GO
-- 主界面顶部菜单
create table qp_crm_url (
    id int identity(1,1) primary key,
    urlname nvarchar(50),
    url nvarchar(200),
    pic nvarchar(100),
    paixu int
)
GO
-- 系统日志
create table qp_crm_SystemLog (
    id int identity(1,1) primary key,
    Name nvarchar(500),
    Mokuai nvarchar(100),
    Username nvarchar(50),
    Realname nvarchar(50),
    Ip nvarchar(50),
    Nowtimes datetime
)
GO
-- 附件
create table qp_crm_fileupload (
    id int identity(1,1) primary key,
    Name nvarchar(200),
    NewName nvarchar(300),
    KeyField nvarchar(100),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 库存流水账
create table qp_crm_KuFangLS (
    id int identity(1,1) primary key,
    Leixing int,
    CkId int,
    CpId int,
    RkShuliang decimal(18,2) default 0,
    CkShuliang decimal(18,2) default 0,
    Url nvarchar(200),
    Pid int,
    Riqi datetime,
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
create table qp_crm_KuFangLSType (
    id int identity(1,1) primary key,
    name nvarchar(50)
)
GO
-- 各类固定选项
create table qp_crm_AllDataFile (
    id int,
    type int,
    name nvarchar(100)
)
GO
-- 短信网关的发件箱、已发送和发送失败的短信
create table OutBox (
    id int identity(1,1) primary key,
    Mbno nvarchar(50),
    Msg nvarchar(1000),
    SendTime datetime,
    Username nvarchar(50)
)
GO
create table SendedOutBox (
    id int identity(1,1) primary key,
    Mbno nvarchar(50),
    Msg nvarchar(1000),
    SendTime datetime,
    Username nvarchar(50)
)
GO
create table BadOutBox (
    id int identity(1,1) primary key,
    Mbno nvarchar(50),
    Msg nvarchar(1000),
    SendTime datetime,
    Username nvarchar(50)
)
GO
-- 客户
create table qp_crm_Customer (
    id int identity(1,1) primary key,
    Number nvarchar(200),
    Name nvarchar(200),
    ZhuJiJc nvarchar(200),
    JiaZhiPg int default 0,
    XinYongDj int default 0,
    ZhongLei int default 0,
    HangYe int default 0,
    DengJi int default 0,
    GuiMo int default 0,
    LaiYuan int default 0,
    JieDuan int default 0,
    JianJie nvarchar(max),
    GuoJia nvarchar(200),
    Dianhua nvarchar(200),
    Shengfen nvarchar(200),
    Chuanzheng nvarchar(200),
    Chengshi nvarchar(200),
    Wangzhi nvarchar(200),
    YouBian nvarchar(200),
    Dizhi nvarchar(200),
    Remark nvarchar(max),
    Zhuangtai int default 0,
    Username nvarchar(200),
    Realname nvarchar(200),
    SetTimes datetime,
    UpdateTimes datetime,
    IfDel int default 0,
    Sharing int default 0,
    SharingNameZd nvarchar(max),
    SharingUserZd nvarchar(max),
    SharingNameKx nvarchar(max),
    SharingUserKx nvarchar(max),
    sex int default 1,
    shengri nvarchar(200),
    tingfudate datetime,
    huaiyundate datetime,
    zixunri datetime,
    shengrishu int default 0,
    cfzhen int default 0
)
GO
-- 产品分类（树形，ParentNodesID=0 为顶级）
create table qp_crm_ChangPinLx (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    ParentNodesID int default 0
)
GO
-- 产品
create table qp_crm_ChangPin (
    id int identity(1,1) primary key,
    typeid int default 0,
    BianHao nvarchar(100),
    Mingcheng nvarchar(200),
    Guige nvarchar(200),
    Xinghao nvarchar(200),
    Danwei nvarchar(50),
    ZhuangTai nvarchar(20),
    JSKucun int default 1,
    KuCun decimal(18,2) default 0,
    Jiage decimal(18,2) default 0,
    CbJiage decimal(18,2) default 0,
    CeLueLS nvarchar(100),
    CeLueJT nvarchar(100),
    CeLueZF nvarchar(100),
    CeLueVIP nvarchar(100),
    TuPian nvarchar(300),
    ZheKou nvarchar(max),
    ShuoMing nvarchar(max),
    JiShu nvarchar(max),
    ChangJian nvarchar(max),
    BeiZhu nvarchar(max),
    ifdel int default 0
)
GO
-- 数据字典：各类下拉选项，type 为类型（见 Db.CRMsType），type=4 客户行业按 suos 归属地区
create table qp_crm_DataFile (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    type int,
    suos int,
    ifdel int default 0
)
GO
-- 地区：主键是 did，没有 id 列（数据字典的 select * ... inner join qp_crm_Didianyi on suos=did ... order by id 要求 id 不重名）
create table qp_crm_Didianyi (
    did int identity(1,1) primary key,
    Names nvarchar(100),
    daihao nvarchar(50),
    remark nvarchar(500)
)
GO
-- 监控设置：主管 ZgUsername 监控的人员，RyUsername 为逗号分隔的用户名 'u1,u2'
create table qp_crm_JianKong (
    id int identity(1,1) primary key,
    ZgUsername nvarchar(50),
    ZgRealname nvarchar(50),
    RyUsername nvarchar(max),
    RyRealname nvarchar(max)
)
GO

-- 供应商（Fenlei 供应商分类 DataFile type=29，Dengji 供应商等级 type=30）
create table qp_crm_GongyinShang (
    id int identity(1,1) primary key,
    ZhuJi nvarchar(100),
    Mingcheng nvarchar(200),
    Fenlei int default 0,
    Dengji int default 0,
    JianJie nvarchar(max),
    GuoJia nvarchar(50),
    Dianhua nvarchar(50),
    Shengfen nvarchar(50),
    Chuanzheng nvarchar(50),
    Chengshi nvarchar(50),
    Wangzhi nvarchar(200),
    YouBian nvarchar(20),
    Dizhi nvarchar(200),
    Remark nvarchar(max),
    IfDel int default 0
)
GO
-- 供应商联系人：KhId 为供应商id，FenLei 联系人分类（DataFile type=9），Leixing 1联系人 2主联系人
create table qp_crm_GongyinShangLxr (
    id int identity(1,1) primary key,
    KhId int default 0,
    XingMing nvarchar(50),
    XingBie nvarchar(10),
    FenLei int default 0,
    Yewu nvarchar(100),
    Chengwei nvarchar(50),
    Leixing int default 1,
    Buwen nvarchar(100),
    Zhiwu nvarchar(100),
    Dianhu nvarchar(50),
    Youjian nvarchar(100),
    YidongDH nvarchar(50),
    JiatingDH nvarchar(50),
    qq nvarchar(50),
    msn nvarchar(100),
    Chuanzhen nvarchar(50),
    YouBian nvarchar(20),
    JiatingDz nvarchar(200),
    Shengri nvarchar(50),
    AiHao nvarchar(200),
    ZhengJianLx nvarchar(50),
    ZhengJianHm nvarchar(100),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    SetTimes datetime
)
GO
-- 采购单：GysId 供应商，Fenlei 采购分类（DataFile type=34），Zhuangtai 1执行中 2结束 3意外终止，Number 附件关键字
create table qp_crm_CaiGou (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    Number nvarchar(50),
    Zhuti nvarchar(200),
    GysId int default 0,
    Riqi datetime,
    Danhao nvarchar(100),
    Jine decimal(18,2) default 0,
    Fenlei int default 0,
    QianYueKH nvarchar(100),
    QianYueWF nvarchar(50),
    Beizhu nvarchar(max),
    Zhuangtai int default 1,
    IfDel int default 0
)
GO
-- 采购明细（交付计划）：CgId 采购单，CpId 产品，JfJL 1未交付 2已交付 3不提醒 4意外终止
create table qp_crm_CaiGouMx (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    CgId int default 0,
    CpId int default 0,
    ShijianJh datetime,
    ShijianSj datetime,
    Danjia decimal(18,2) default 0,
    Shuliang decimal(18,2) default 0,
    Zhekou decimal(18,2) default 0,
    Zongjia decimal(18,2) default 0,
    Chuku int default 1,
    Beizhu nvarchar(max),
    JfJL int default 1
)
GO
-- 采购交付记录
create table qp_crm_CaiGouJF (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    CgId int default 0,
    CpId int default 0,
    ShijianJh datetime,
    Shuliang decimal(18,2) default 0,
    Jieshouren nvarchar(50),
    Beizhu nvarchar(max)
)
GO
-- 收票记录：Leixing 发票类型（DataFile type=19），Huikuan 1未付 2已付（已登记付款）
create table qp_crm_Fapiao (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    CgId int default 0,
    Neirong nvarchar(200),
    Leixing int default 0,
    Jine decimal(18,2) default 0,
    Haoma nvarchar(100),
    Riqi datetime,
    Qici int default 0,
    JingShouren nvarchar(50),
    Huikuan int default 1,
    Beizhu nvarchar(max)
)
GO
-- 付款计划：Huikuan 1未付 2已付 3不提醒 4意外终止
create table qp_crm_FuKuanJH (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    CgId int default 0,
    HuikuanRq datetime,
    Qici int default 0,
    Jine decimal(18,2) default 0,
    WbBeizhu nvarchar(200),
    Huikuan int default 1,
    Beizhu nvarchar(max)
)
GO
-- 付款记录：Fapiao 1否 2是 3无需开票，Fangshi 付款方式（type=31），Fenlei 付款分类（type=18）
create table qp_crm_FuKuanJL (
    id int identity(1,1) primary key,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    CgId int default 0,
    HuikuanRq datetime,
    Qici int default 0,
    Jine decimal(18,2) default 0,
    WbBeizhu nvarchar(200),
    Fapiao int default 1,
    Fangshi int default 0,
    Fenlei int default 0,
    Beizhu nvarchar(max)
)
GO
-- 采购入库单：CkId 仓库（qp_crm_KuFang），Zhuangtai 1等待库管确认 2已入库 3已撤消
create table qp_crm_RuKu (
    id int identity(1,1) primary key,
    Biaoti nvarchar(200),
    CgId int default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 采购入库明细：Keyid 入库单id
create table qp_crm_RuKuMx (
    id int identity(1,1) primary key,
    Keyid int default 0,
    CpId int default 0,
    ShuLiang decimal(18,2) default 0,
    Beizhu nvarchar(500)
)
GO
-- 合同/订单（KhId 客户，Fenlei 合同分类 type=17，Fangshi 付款方式 type=31，Didian 仓库 qp_crm_KuFang，
-- Zhuangtai 1执行中 2结束 3意外终止，Hetonghao 盒数、Zbnummber 赠品数：统计页对其求和）
create table qp_crm_HeTong (
    id int identity(1,1) primary key,
    Number nvarchar(100),
    KhId int default 0,
    HtDd int default 0,
    Zhuti nvarchar(200),
    Hetonghao int default 0,
    Fangshi int default 0,
    Jine decimal(18,2) default 0,
    Fenlei int default 0,
    Zhuangtai int default 1,
    KaishiRi datetime,
    JieshuRi datetime,
    Didian int default 0,
    QianYueKH nvarchar(100),
    QianYueWF nvarchar(100),
    QyShijian datetime,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    IfDel int default 0,
    Zbnummber decimal(18,2) default 0
)
GO
-- 合同明细（订单产品行），JfJL 1未交付 2已交付 3不提醒 4意外终止
create table qp_crm_DingDanMx (
    id int identity(1,1) primary key,
    HtDd int default 0,
    CpId int default 0,
    ShijianJh datetime,
    ShijianSj datetime,
    Danjia decimal(18,2) default 0,
    Shuliang decimal(18,2) default 0,
    Zhekou decimal(18,2) default 0,
    Zongjia decimal(18,2) default 0,
    Chuku int default 0,
    Beizhu nvarchar(max),
    JfJL int default 1,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 交付记录
create table qp_crm_HeTongJF (
    id int identity(1,1) primary key,
    HtDd int default 0,
    CpId int default 0,
    ShijianJh datetime,
    Shuliang decimal(18,2) default 0,
    Jieshouren nvarchar(100),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 回款计划，Huikuan 1未回款 2已回款
create table qp_crm_HuiKuanJH (
    id int identity(1,1) primary key,
    HtDd int default 0,
    HuikuanRq datetime,
    Qici nvarchar(50),
    Jine decimal(18,2) default 0,
    WbBeizhu nvarchar(500),
    Huikuan int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 回款记录，Fapiao 1未开票 2已开票 3无需开票，Fangshi 付款方式 type=31，Fenlei 付款分类 type=18
create table qp_crm_HuiKuanJL (
    id int identity(1,1) primary key,
    HtDd int default 0,
    HuikuanRq datetime,
    Qici nvarchar(50),
    Jine decimal(18,2) default 0,
    WbBeizhu nvarchar(500),
    Fapiao int default 1,
    Fangshi int default 0,
    Fenlei int default 0,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 开票记录，Leixing 发票类型 type=19，Huikuan 1未回款 2已回款
create table qp_crm_KaiPiao (
    id int identity(1,1) primary key,
    HtDd int default 0,
    Neirong nvarchar(500),
    Leixing int default 0,
    Jine decimal(18,2) default 0,
    Haoma nvarchar(100),
    Riqi datetime,
    Qici nvarchar(50),
    JingShouren nvarchar(100),
    Huikuan int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 销售出库单，CkId 仓库 qp_crm_KuFang，Zhuangtai 1等待库管确认 2已出库 3已撤消
create table qp_crm_ChuKu (
    id int identity(1,1) primary key,
    Biaoti nvarchar(200),
    HtDd int default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 出库单明细，Keyid 出库单 id
create table qp_crm_ChuKuMx (
    id int identity(1,1) primary key,
    Keyid int default 0,
    CpId int default 0,
    ShuLiang decimal(18,2) default 0,
    Beizhu nvarchar(max)
)
GO
-- 待办事宜：Zhuangtai 1 未结束 2 已结束 3 取消；Leixing 为数据字典 type=11；CyUser/CyName 为逗号分隔的参与人
create table qp_crm_RenWu (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    KhId int default 0,
    Lxr nvarchar(100),
    Shijian datetime,
    Zhuangtai int default 1,
    Leixing int default 0,
    Miaoshu nvarchar(max),
    CyUser nvarchar(max),
    CyName nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    SetTimes datetime
)
GO
-- 交往记录：Leixing 为数据字典 type=12
create table qp_crm_JiaoWang (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    KhId int default 0,
    Lxr nvarchar(100),
    Shijian datetime,
    Leixing int default 0,
    Miaoshu nvarchar(max),
    CyUser nvarchar(max),
    CyName nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    SetTimes datetime
)
GO
-- 销售机会：Laiyuan 数据字典 type=13，Jieduan type=14（JdShijian 为进入该阶段的日期）；Keneng 为可能性；Zhuangtai 1 跟踪 2 成功 3 失败 4 搁置 5 失效
create table qp_crm_JiHui (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    KhId int default 0,
    Shijian datetime,
    Laiyuan int default 0,
    Tigongren nvarchar(100),
    Xuqiu nvarchar(max),
    QdRiqi datetime,
    Jine decimal(18,2) default 0,
    Jieduan int default 0,
    Keneng int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime,
    JdShijian datetime
)
GO
-- 报价记录：CpId 为产品 qp_crm_ChangPin.id
create table qp_crm_BaoJia (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    KhId int default 0,
    CpId int default 0,
    Shijian datetime,
    Baojia nvarchar(200),
    Jieshouren nvarchar(100),
    BaoJiaren nvarchar(100),
    Jiaofu nvarchar(max),
    Fukuan nvarchar(max),
    Yunshu nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 竞争对手：Nengli 为数据字典 type=15
create table qp_crm_DuiShou (
    id int identity(1,1) primary key,
    Mingcheng nvarchar(200),
    KhId int default 0,
    Baojia nvarchar(200),
    Nengli int default 0,
    Chanpin nvarchar(max),
    Youshi nvarchar(max),
    Lieshi nvarchar(max),
    Celue nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 销售费用：Leibie 为数据字典 type=16；Zhuangtai 1 等待审批 2 通过审批 3 拒绝审批（审批人 SpUsername/SpRealname）
create table qp_crm_FeiYong (
    id int identity(1,1) primary key,
    KhId int default 0,
    Shijian datetime,
    jine decimal(18,2) default 0,
    Piaoshu nvarchar(50),
    Leibie int default 0,
    Yongtu nvarchar(500),
    Beizhu nvarchar(max),
    Zhuangtai int default 1,
    SpUsername nvarchar(50),
    SpRealname nvarchar(50),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO

-- 客户联系人（FenLei 联系人分类 DataFile type=9，Leixing 1联系人 2主联系人）
create table qp_crm_CustomerLxr (
    id int identity(1,1) primary key,
    KhId int default 0,
    XingMing nvarchar(100),
    XingBie nvarchar(10),
    FenLei int default 0,
    Yewu nvarchar(200),
    Chengwei nvarchar(100),
    Leixing int default 1,
    Buwen nvarchar(100),
    Zhiwu nvarchar(100),
    Dianhu nvarchar(100),
    Youjian nvarchar(200),
    YidongDH nvarchar(100),
    JiatingDH nvarchar(100),
    qq nvarchar(100),
    msn nvarchar(100),
    Chuanzhen nvarchar(100),
    YouBian nvarchar(50),
    JiatingDz nvarchar(300),
    Shengri nvarchar(100),
    AiHao nvarchar(300),
    ZhengJianLx nvarchar(100),
    ZhengJianHm nvarchar(100),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    SetTimes datetime
)
GO
-- 客户关怀（Leixing 关怀类型 DataFile type=10）
create table qp_crm_GuanHuai (
    id int identity(1,1) primary key,
    KhId int default 0,
    Lxr nvarchar(100),
    Zhuti nvarchar(200),
    Shijian datetime,
    Neirong nvarchar(max),
    Zhixingren nvarchar(100),
    Leixing int default 0,
    Fankui nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    SetTimes datetime
)
GO
-- 客户记事本
create table qp_crm_Jishiben (
    id int identity(1,1) primary key,
    KhId int default 0,
    Shijian datetime,
    Neirong nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 工作报告（LeiBie 1日报 2周报 3月报）
create table qp_crm_BaoGao (
    id int identity(1,1) primary key,
    Titles nvarchar(200),
    LeiBie int default 1,
    Content nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 工作报告的批复（KeyId = qp_crm_BaoGao.id）
create table qp_crm_BaoGaoLy (
    id int identity(1,1) primary key,
    KeyId int default 0,
    Content nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 病种：客户页按 did 取病情（qp_crm_DataFile 的 type；0 = 按性别取 8 男 / 60 女）
create table qp_crm_Bing (
    id int identity(1,1) primary key,
    did int default 0,
    Name nvarchar(100)
)
GO
-- 库房（仓库）：KcUsername 库管员帐号，逗号分隔并以逗号起止（',admin,'，页面按 CHARINDEX(用户名+',') 找自己管的库房）；
-- KcRealname 库管员姓名；did 省份（qp_crm_DataFile type=70）；Ifdel 1 已删除
create table qp_crm_KuFang (
    id int identity(1,1) primary key,
    Name nvarchar(100),
    KcUsername nvarchar(1000),
    KcRealname nvarchar(1000),
    Ifdel int default 0,
    did int default 0
)
GO
-- 各库房各产品的库存：CkId 库房，CpId 产品（qp_crm_ChangPin）
create table qp_crm_KuFangLB (
    id int identity(1,1) primary key,
    CkId int default 0,
    CpId int default 0,
    Shuliang decimal(18,2) default 0
)
GO
-- 报损单：Zhuangtai 1 正常 2 撤消（新增时即减库存，流水类型 13）
create table qp_crm_BaoShun (
    id int identity(1,1) primary key,
    CpId int default 0,
    Shuliang decimal(18,2) default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 报溢单：Zhuangtai 1 正常 2 撤消（新增时即加库存，流水类型 14）
create table qp_crm_BaoYi (
    id int identity(1,1) primary key,
    CpId int default 0,
    Shuliang decimal(18,2) default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 库间调拨：DcCkId 调出库房，DrCkId 调入库房；DcUser/DrUser 两边库管确认人（'0' 未确认）；
-- Zhuangtai 1 未执行 2 已执行 3 已撤消 4 正在执行 5 放弃调拨
create table qp_crm_DiaoBo (
    id int identity(1,1) primary key,
    CpId int default 0,
    Shuliang decimal(18,2) default 0,
    Riqi datetime,
    DrCkId int default 0,
    DcCkId int default 0,
    Beizhu nvarchar(max),
    Zhuangtai int default 1,
    DrUser nvarchar(50) default '0',
    DrName nvarchar(50),
    DcUser nvarchar(50) default '0',
    DcName nvarchar(50),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 库存盘点：Zhuangtai 1 正在盘点 2 盘点结束（已执行） 3 撤消盘点
create table qp_crm_Pandian (
    id int identity(1,1) primary key,
    Biaoti nvarchar(200),
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 盘点明细：Keyid 盘点单；Kucun 账面库存，Shiji 实盘数量，Chayi = Shiji - Kucun（执行时加到库存上）
create table qp_crm_PandianMx (
    id int identity(1,1) primary key,
    Keyid int default 0,
    CpId int default 0,
    Kucun decimal(18,2) default 0,
    Shiji decimal(18,2) default 0,
    Chayi decimal(18,2) default 0,
    Beizhu nvarchar(500)
)
GO
-- 直接入库单：Leixing 入库类型（qp_crm_DataFile type=32）；Zhuangtai 1 执行中 2 已执行 3 已撤消
create table qp_crm_RuKuZhiJie (
    id int identity(1,1) primary key,
    Biaoti nvarchar(200),
    Leixing int default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 直接入库明细：Keyid 直接入库单
create table qp_crm_RuKuZhiJieMx (
    id int identity(1,1) primary key,
    Keyid int default 0,
    CpId int default 0,
    ShuLiang decimal(18,2) default 0,
    Beizhu nvarchar(500)
)
GO
-- 直接出库单：Leixing 出库类型（qp_crm_DataFile type=33）；Zhuangtai 1 执行中 2 已执行 3 已撤消
create table qp_crm_ChuKuZhiJie (
    id int identity(1,1) primary key,
    Biaoti nvarchar(200),
    Leixing int default 0,
    Riqi datetime,
    CkId int default 0,
    Zhuangtai int default 1,
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 直接出库明细：Keyid 直接出库单
create table qp_crm_ChuKuZhiJieMx (
    id int identity(1,1) primary key,
    Keyid int default 0,
    CpId int default 0,
    ShuLiang decimal(18,2) default 0,
    Beizhu nvarchar(500)
)
GO

-- 客户服务记录（Fenlei 客服分类 DataFile type=23，Fangshi 客服方式 type=24；Zhuangtai 1无需处理 2未处理 3处理中 4处理完成）
create table qp_crm_KeFu (
    id int identity(1,1) primary key,
    KhId int default 0,
    Zhuti nvarchar(200),
    Fenlei int default 0,
    Fangshi int default 0,
    KaishiSj datetime,
    JieshuSj datetime,
    LianXiRen nvarchar(100),
    Zhuangtai int default 1,
    Zhixingren nvarchar(100),
    Fuwu nvarchar(max),
    Fankui nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 常见问题（Feilei 问题分类 DataFile type=20；Zhuangtai 1正常 2停用；Dianjilv 点击次数）
create table qp_crm_QA (
    id int identity(1,1) primary key,
    Wenti nvarchar(500),
    Jieda nvarchar(max),
    Neirong nvarchar(500),
    Feilei int default 0,
    Dianjilv int default 0,
    Zhuangtai int default 1,
    Username nvarchar(50),
    Realname nvarchar(50),
    NowTimes datetime
)
GO
-- 客户投诉（Fenlei 投诉分类 DataFile type=21；Chengdu 1普通 2紧急 3非常紧急；Jieguo 1未处理 2处理中 3处理完成；JieshuSj 解决时间，未解决为 1900-01-01）
create table qp_crm_TouSu (
    id int identity(1,1) primary key,
    KhId int default 0,
    Zhuti nvarchar(200),
    Jiedai nvarchar(50),
    Fenlei int default 0,
    Miaoshu nvarchar(max),
    Shijian datetime,
    Toushuren nvarchar(100),
    Chengdu int default 1,
    Guocheng nvarchar(max),
    Jieguo int default 1,
    JieshuSj datetime,
    Fankui nvarchar(max),
    Huifang nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50)
)
GO
-- 客服数据显示方案（一行；Content 为选中项的值，逗号分隔）
create table qp_crm_Fangan (
    id int identity(1,1) primary key,
    Content nvarchar(500)
)
GO
-- 广告（LeiXing 广告类型 DataFile type=28）
create table qp_crm_GuangGao (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    Meiti nvarchar(200),
    LeiXing int default 0,
    ShiJianbiao nvarchar(max),
    Neirong nvarchar(max),
    Feiyong decimal(18,2) default 0,
    Daili nvarchar(200),
    Jieqiaren nvarchar(100),
    Lianxi nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 市场活动（LeiXing 活动类型 DataFile type=27）
create table qp_crm_ScHuodong (
    id int identity(1,1) primary key,
    Zhuti nvarchar(200),
    LeiXing int default 0,
    Fuzeren nvarchar(100),
    Feiyong decimal(18,2) default 0,
    Didian nvarchar(200),
    Shijian datetime,
    Jihua nvarchar(max),
    QingKuan nvarchar(max),
    Zongjie nvarchar(max),
    PingGu nvarchar(max),
    Beizhu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 市场活动负责人的候选用户（一行；contentuser 为用户名，逗号分隔）
create table qp_crm_SaleUser (
    id int identity(1,1) primary key,
    contentuser nvarchar(max)
)
GO
-- 印刷品（Yinliang 印量，Kucun 库存：领用时扣减）
create table qp_crm_YinShuaPin (
    id int identity(1,1) primary key,
    Mingcheng nvarchar(200),
    Yinliang decimal(18,2) default 0,
    Kucun decimal(18,2) default 0,
    Zongjia decimal(18,2) default 0,
    Danwei nvarchar(50),
    Miaoshu nvarchar(max),
    YinShua nvarchar(200),
    JieQiaRen nvarchar(100),
    LianXi nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 印刷品领用（YinShuaID = qp_crm_YinShuaPin.id）
create table qp_crm_YinShuaPinLy (
    id int identity(1,1) primary key,
    YinShuaID int default 0,
    LingYong nvarchar(100),
    Shijian datetime,
    Shuliang decimal(18,2) default 0,
    Yongyu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 礼品（ShuLiang 数量，Kucun 库存：领用时扣减）
create table qp_crm_LiPin (
    id int identity(1,1) primary key,
    Mingcheng nvarchar(200),
    DanJia decimal(18,2) default 0,
    ShuLiang decimal(18,2) default 0,
    Kucun decimal(18,2) default 0,
    Zongjia decimal(18,2) default 0,
    Miaoshu nvarchar(max),
    ChangShang nvarchar(200),
    JieQiaRen nvarchar(100),
    LianXi nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 礼品领用（YinShuaID = qp_crm_LiPin.id）
create table qp_crm_LiPinLy (
    id int identity(1,1) primary key,
    YinShuaID int default 0,
    LingYong nvarchar(100),
    Shijian datetime,
    Shuliang decimal(18,2) default 0,
    Yongyu nvarchar(max),
    Username nvarchar(50),
    Realname nvarchar(50),
    Nowtimes datetime
)
GO
-- 统计分析图表的颜色（页面按 id 取：第 n 个分类/月份用 id n+1 的颜色）
create table qp_crm_Fenxi (
    id int identity(1,1) primary key,
    color nvarchar(20)
)
GO
-- 统计分析可选的年月（ProYear/ProMonth 不补零；id 按年月顺序递增，页面按 id 区间走月份）
create table qp_crm_FenxiMonth (
    id int identity(1,1) primary key,
    ProYear int,
    ProMonth int
)
GO
