create table brand (brand_id integer primary key, brand_name text not null);
create table client_user (user_id integer primary key, user_name text not null, brand_id integer not null);
create table ticket_access_permission_client (brand_id integer not null, user_id integer not null, primary key (brand_id, user_id));

insert into brand values (1, 'Acme Hosting'), (2, 'Bluebird Mail'), (3, 'Cobalt Cloud');
insert into client_user values (1, 'alice', 1), (2, 'bob', 1), (3, 'carol', 1), (4, 'dave', 2), (5, 'erin', 2);
insert into ticket_access_permission_client values (1, 1), (2, 4);
