-- The dispatch database's CCP_GRAPH tables that DBRepository reads, for PostgreSQL (which stands in for the Oracle
-- server here). Run as the database's owner (make-db.sh does); rerunning it keeps what is there.
create schema if not exists ccp_graph;

-- routes
create table if not exists ccp_graph.route (
    id integer primary key,
    name text,
    route_number integer not null default 0,
    counting_method integer not null default 0,
    fuel_counting_method integer not null default 0);

-- the points of the routes' segments and stops: id is the route's; per direction (0 forward, 1 backward) the elements
-- follow rps_index and a segment's points rsp_index; type 1 marks a stop, any other a segment's point
create table if not exists ccp_graph.route_points (
    id integer not null,
    direction integer not null default 0,
    rps_index integer not null default 0,
    rps_id integer not null default 0,
    route_segment_id integer not null default 0,
    max_speed integer not null default 0,
    rsp_index integer not null default 0,
    name text,
    latitude double precision not null default 0,
    longitude double precision not null default 0,
    type integer not null default 0,
    commiting_period interval);

-- control zones: one row per point of the zone's outline (id the zone's, porder its place)
create table if not exists ccp_graph.route_stop (
    id integer not null,
    porder integer not null default 0,
    areaid integer not null default 0,
    areaname text,
    name text,
    x double precision not null default 0,
    y double precision not null default 0,
    radius double precision not null default 0,
    idgroupowner integer not null default 0);

create table if not exists ccp_graph.route_stop_point (
    eventid integer not null,
    porder integer not null default 0,
    x double precision not null default 0,
    y double precision not null default 0);

create table if not exists ccp_graph.route_stop_region (
    id integer not null,
    x double precision not null default 0,
    y double precision not null default 0,
    orderid integer not null default 0,
    eventid integer not null);

create table if not exists ccp_graph.route_area (
    id integer primary key,
    name text,
    type text,
    outkey text,
    out_id text,
    owner text,
    group_owner integer not null default 0,
    vehicle_id integer not null default 0,
    weekday integer not null default 0,
    s_token text,
    icon_id integer not null default 0);

create table if not exists ccp_graph.vehicles (
    id integer primary key,
    name text,
    vehicle_name text,
    sern_pe integer,
    comment_a text,
    sim_number text,
    reg_date timestamp,
    unreg_date timestamp,
    tracker integer,
    visibility_radius double precision,
    longitude double precision,
    latitude double precision,
    altitude double precision,
    work_day_from integer,
    work_day_to integer,
    work_time_from timestamp,
    work_time_to timestamp);

-- the vehicles' route sheets
create table if not exists ccp_graph.route_table (
    vehicleid integer not null,
    vehicleoutkey text,
    vehiclename text,
    routelistid integer,
    grafik text,
    smena text,
    routelistname text,
    dtbegin timestamp,
    dtend timestamp);

create table if not exists ccp_graph.position_agg (
    vehicle_id integer primary key,
    last_date integer,
    latitude integer,
    longitude integer,
    altitude integer,
    speed_kph double precision);

create table if not exists ccp_graph.area_intersect (
    bort_id text,
    area_id integer,
    vehicle_id integer,
    gfence_id integer,
    begin_date timestamp,
    end_date timestamp,
    gmt_correctionat timestamp,
    old_record integer not null default 0);

-- Oracle's one-argument to_char, which the route points query applies to the commiting period
create or replace function public.to_char(interval) returns text language sql immutable as $$ select $1::text $$;
