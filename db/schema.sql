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
    MoveTel nvarchar(50),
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
    Shengfen int default 0,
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
    sex nvarchar(200),
    shengri datetime,
    tingfudate datetime,
    huaiyundate datetime,
    zixunri datetime,
    shengrishu int default 0,
    cfzhen nvarchar(200)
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
