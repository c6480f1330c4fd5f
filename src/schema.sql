-- 院感接口数据推送 所用的表，Oracle 与 PostgreSQL 均可执行

-- 待发送队列：病人流转（入院、取消入院、转科、出院、取消出院、更新患者信息）
create table ZY_DFSADT (
  ID0000 numeric not null primary key,
  ZYID00 varchar(20) not null,
  FSCJ00 varchar(50),
  XMZT00 varchar(2),
  FSBZ00 numeric default 0 not null,
  HCPDM0 varchar(20),
  FSRQ00 varchar(8),
  FSSJ00 varchar(8)
);

-- 待发送队列：医嘱执行、停止
create table ZY_DFSYZ0 (
  ID0000 numeric not null primary key,
  ZYID00 varchar(20) not null,
  YZID00 varchar(20) not null,
  FSCJ00 varchar(50),
  XMZT00 varchar(2),
  FSBZ00 numeric default 0 not null,
  HCPDM0 varchar(20),
  FSRQ00 varchar(8),
  FSSJ00 varchar(8)
);

-- 待发送队列：体征测量
create table ZY_DFSTZ0 (
  ID0000 numeric not null primary key,
  ZYID00 varchar(20) not null,
  TZLBID varchar(20) not null,
  CLZ000 numeric,
  DW0000 varchar(20),
  CLRQ00 varchar(8),
  CLSJ00 varchar(8),
  FSBZ00 numeric default 0 not null,
  HCPDM0 varchar(20),
  FSRQ00 varchar(8),
  FSSJ00 varchar(8)
);

-- 住院病人
create table ZY_BRXXK0 (
  ZYID00 varchar(20) not null primary key,
  XM0000 varchar(50),
  XB0000 varchar(1),
  CSRQ00 varchar(8),
  KSDM00 varchar(20),
  KSMC00 varchar(50),
  CWH000 varchar(20),
  RYRQ00 varchar(8),
  RYSJ00 varchar(8),
  CYRQ00 varchar(8),
  CYSJ00 varchar(8)
);

-- 住院医嘱
create table ZY_BRYZK0 (
  YZID00 varchar(20) not null primary key,
  ZYID00 varchar(20) not null,
  XMDM00 varchar(20),
  XMMC00 varchar(100),
  JL0000 numeric,
  DW0000 varchar(20)
);

-- 服务记录（发送的消息）
create table ZS_FWJL00 (
  ID0000 numeric not null primary key,
  HSMC00 varchar(100),
  HSCS00 varchar(4000),
  CZRQ00 varchar(8),
  CZSJ00 varchar(8),
  IP0000 varchar(50)
);

create sequence SQ_ZS_FWJL00_ID0000;
